/*
 * When an object tagged Chica reaches this trigger, it sets the static used flag and hides the
 * linked chica object. Run as a coroutine, it brings her back only if InRoomTrigger reports the
 * player inside at a check.
 */
using UnityEngine;
using System.Collections;

public class ChicaTrigger : MonoBehaviour {

	public static bool used;
	public GameObject chica;

	IEnumerator OnTriggerEnter(Collider chic) {

		if (chic.tag == "Chica") {
			used = true;
			chica.SetActive (false);
			yield return StartCoroutine (Wait (15));
			// Chica shows again only if InRoomTrigger.inRoom is set after 15, 25 or 35 s. Otherwise
			// she stays inactive.
			if (InRoomTrigger.inRoom) {
				chica.SetActive (true);
			} else {
					yield return StartCoroutine (Wait (10));
					if (InRoomTrigger.inRoom) {
						chica.SetActive (true);
					} else {
						yield return StartCoroutine (Wait (10));
						if (InRoomTrigger.inRoom) {
							chica.SetActive (true);
						} else {
							yield break;
						}
					}
				}
			
				}
			}

		/// <summary>
		/// Started through StartCoroutine, so the caller's yield resumes only after the delay has
		/// passed.
		/// </summary>
		IEnumerator Wait(int seconds) {
			yield return new WaitForSeconds (seconds);
		}

}
