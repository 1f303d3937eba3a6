/*
 * Toggles a light on click and, while it is on, shows this object red and drains Power.power.
 */
using UnityEngine;

public class LightTrigger : MonoBehaviour {

	public GameObject lightGO;
	
	public void LActivate() {
		lightGO.active = !lightGO.active;
	}
	
	void Update() {
		
		if (lightGO.active) {
			GetComponent<Renderer>().material.color = Color.red;
			// The drain is per frame, not per second: at 60 fps that is 3 units a second.
			Power.power -=0.05f;
		}
		
		else {
			GetComponent<Renderer>().material.color = Color.green;
		}
	}
}
