/*
 * Three seconds after the player enters this trigger, moves the player to guider's position and
 * rotation and activates BoxBuilding and OrigMap.
 */
using UnityEngine;
using System.Collections;

public class EventTrigger : MonoBehaviour {

	public GameObject BoxBuilding;
	public GameObject OrigMap;
	public Transform guider;

	void OnTriggerEnter(Collider col) {
		GameObject player = GameObject.FindWithTag ("Player");
		if (col.tag == "Player") {
			StartCoroutine (Wait (3));
	}
	}

		IEnumerator Wait(int seconds) {
			// Each entry starts a separate coroutine, so entering twice moves the player twice.
			GameObject player = GameObject.FindWithTag ("Player");
			yield return new WaitForSeconds (seconds);
			player.transform.position = guider.position;
			player.transform.rotation = guider.rotation;
			BoxBuilding.SetActive (true);
			OrigMap.SetActive (true);
		}

}
