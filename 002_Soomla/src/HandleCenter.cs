/*
 * Each frame, reads the balance of the F1987Assets.GOLDEN_FREDDY store item and shows GFplay while
 * hiding blocker2 when the balance is above zero, otherwise the reverse; BuyGF starts the
 * purchase.
 */
using UnityEngine;

using Soomla;

using Soomla.Store;

public class HandleCenter : MonoBehaviour {
public GameObject blocker2;

public GameObject GFplay;
	// Use this for initialization
	void Start () {
	
	}
void BuyGF()
{
	StoreInventory.BuyItem(F1987Assets.GOLDEN_FREDDY.ItemId);
	
}
	// Update is called once per frame
	void Update () {
		int GF = StoreInventory.GetItemBalance(F1987Assets.GOLDEN_FREDDY.ItemId);
		if(GF>0)
		{
blocker2.SetActive(false);
GFplay.SetActive(true);
		}

		if(GF<=0)
		{
			GFplay.SetActive(false);
			blocker2.SetActive(true);
		
				
		}
	}
}
