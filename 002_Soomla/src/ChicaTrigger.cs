using UnityEngine;
using System.Collections;

public class ChicaTrigger : MonoBehaviour {

	public static bool used;
	public GameObject chica;

	void OnTriggerEnter(Collider chic) {

		if (chic.tag == "Chica") {
			used = true;
			chica.SetActive (false);
			StartCoroutine (Wait (15));
			// Chica shows again only if InRoomTrigger.inRoom is set here. Otherwise she stays
			// inactive.
			if (InRoomTrigger.inRoom) {
				chica.SetActive (true);
			} else {
					StartCoroutine (Wait (10));
					if (InRoomTrigger.inRoom) {
						chica.SetActive (true);
					} else {
						StartCoroutine (Wait (10));
						if (InRoomTrigger.inRoom) {
							chica.SetActive (true);
						} else {
							return;
						}
					}
				}
			
				}
			}

		IEnumerator Wait(int seconds) {
			yield return new WaitForSeconds (seconds);
		}

}
