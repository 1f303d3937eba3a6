/*
 * Publishes whether the player is inside this trigger through static flags that ChicaTrigger
 * reads. Both start false and are set to opposite values on each entry or exit.
 */
using UnityEngine;

public class InRoomTrigger : MonoBehaviour {

	public static bool inRoom;
	public static bool outRoom;

	void OnTriggerEnter(Collider col) {

		if (col.tag == "Player") {
			inRoom = true;
			outRoom = false;
		}

	}

	void OnTriggerExit (Collider collider) {

		if (collider.tag == "Player") {
				outRoom = true;
			inRoom = false;
		}

	}




}
