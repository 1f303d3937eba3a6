/*
 * Turns on this object's Camera and AudioListener at start; OnGUI draws nothing.
 */
using UnityEngine;

public class ActivateCamera2 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Camera> ().enabled = true;
		gameObject.GetComponent<AudioListener> ().enabled = true;

	}
	
	void OnGUI () {			

	}
}
