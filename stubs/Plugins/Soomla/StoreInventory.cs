// Stand-in for the Soomla store (in-app billing): answers as for a player who never paid. Every
// balance is 0 and a purchase grants nothing; only a test's own call may set a balance.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public static class StoreInventory
    {
        static Dictionary<string, int> balances = new Dictionary<string, int>();

        static StoreInventory() { Engine.OnReset += () => balances.Clear(); }

        public static int GetItemBalance(string itemId)
        {
            return balances.TryGetValue(itemId, out int balance) ? balance : 0;
        }

        public static void BuyItem(string itemId)
        {
            Engine.Log("Soomla: purchase of " + itemId + " refused (no billing here), nothing granted");
        }

        /// <summary>Test-only: sets the balance GetItemBalance answers for an item, until the engine is reset.</summary>
        public static void SetBalanceForTest(string itemId, int balance) { balances[itemId] = balance; }
    }
}
