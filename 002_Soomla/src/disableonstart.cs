/*
 * At Awake, hides all Weapons on every peer, and only the peer that owns the NetworkView then
 * shows firstweapon.
 */
using UnityEngine;

public class disableonstart : MonoBehaviour {

	public GameObject firstweapon;
	public GameObject[] Weapons;

	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		if (GetComponent<NetworkView>().isMine) {

						foreach (GameObject go in Weapons) {
			go.SetActiveRecursively(false);
				}
			// Runs after the loop so firstweapon stays active even if Weapons also lists it.
			firstweapon.SetActiveRecursively(true);

				}
		if (!GetComponent<NetworkView>().isMine) {
			
			foreach (GameObject go in Weapons) {
				go.SetActiveRecursively(false);
			}
			firstweapon.SetActiveRecursively(false);
		
		}

	}
}
