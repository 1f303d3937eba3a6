/*
 * When this object's CharacterController runs into a collider tagged teleportPad, moves it to
 * destination's position and keeps its rotation.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

	public Transform destination;
	
	void OnControllerColliderHit(ControllerColliderHit col) {

		if (col.collider.gameObject.tag == "teleportPad") {
			transform.position = destination.position;
		}

	}

}
