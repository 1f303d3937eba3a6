using UnityEngine;

public class MovementUpdate : MonoBehaviour {

	private Vector3 lastPosition;
	private Quaternion lastRotation;

	private Transform myTransform;

	// Use this for initialization
	void Start () {
		// Only the owner sends poses; remote copies disable this script, so Update never reads the
		// unset myTransform there.
		if (GetComponent<NetworkView>().isMine) {
			myTransform = transform;
						// Buffered, so players who join later still receive the starting pose.
						GetComponent<NetworkView> ().RPC ("updateMovement", RPCMode.OthersBuffered, myTransform.position, myTransform.rotation);
				} else {
			enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Sends after 0.1 units of movement or 1 degree of turn since the last send, unbuffered:
		// later joiners get only the starting pose.
		if(Vector3.Distance (myTransform.position, lastPosition) >= 0.1) {
			lastPosition = myTransform.position;
			GetComponent<NetworkView>().RPC ("updateMovement",RPCMode.Others, myTransform.position, myTransform.rotation);
		}
		
		if(Quaternion.Angle (myTransform.rotation, lastRotation) >= 1.0f) {
			lastRotation = myTransform.rotation;
			GetComponent<NetworkView>().RPC ("updateMovement",RPCMode.Others, myTransform.position, myTransform.rotation);
		}
	}

	[RPC]
	private void updateMovement(Vector3 newPosition, Quaternion newRotation) {
		transform.position = newPosition;
		transform.rotation = newRotation;
	}
}
