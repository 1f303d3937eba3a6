/*
 * Each frame, hides the blocker and shows the button once the store balance of the multiplayer
 * item is positive, or through Freem when the saved "SaveBalance" value, read with
 * ADManager.credits as its default, exceeds 79. OnGUI draws the current credits, and Save writes
 * back the value it reads.
 */
using UnityEngine;
using Soomla.Store;

namespace Soomla {
	public class levelunlock : MonoBehaviour {
		
		public GameObject button;
		public GameObject blocker;
		public GUIStyle style;

		void Update () {
			int balance = StoreInventory.GetItemBalance (F1987Assets.MULTIPLAYER_MODE.ItemId);
			int items = GamePlayerPrefs.GetInt("SaveBalance", ADManager.credits);
			if (balance > 0)
			{
				blocker.gameObject.SetActive(false);
				button.gameObject.SetActive(true);
			}

			// Above 79 means 80 or more; Freem is reached by SendMessage on this GameObject and
			// does the same unlock as the balance check.
			if(items > 79)
			{
				SendMessage("Freem");
			}

		}


		public void Save()
		{
			int items = GamePlayerPrefs.GetInt("SaveBalance", ADManager.credits);
			GamePlayerPrefs.SetInt ("SaveBalance", items);
		}

		public void Freem()
		{
						blocker.gameObject.SetActive (false);
						button.gameObject.SetActive (true);
				
		}
		
		
		void OnGUI()
			{
			GUI.Label(new Rect(Screen.width * 0.7f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height /5f), "FCredits : " + ADManager.credits, style);
				
			}
		}
}
