// Stand-in for Soomla's KeyValueStorage (the store's key-value database on the device): kept in
// memory for the run, cleared when the engine is reset.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla
{
    public static class KeyValueStorage
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static KeyValueStorage() { Engine.OnReset += () => values.Clear(); }

        /// <summary>The value stored under the key, or null when there is none.</summary>
        public static string GetValue(string key) { return values.TryGetValue(key, out string val) ? val : null; }
        public static void SetValue(string key, string val) { values[key] = val; }
        public static void DeleteKeyValue(string key) { values.Remove(key); }
    }
}
