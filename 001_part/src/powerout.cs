/*
 * Flips linkedLight on or off when GetKeyDown reports KeyCode.None; LightOff switches it off.
 */
using UnityEngine;

public class powerout : MonoBehaviour {
	public int Batlife;
	public Light linkedLight;
	
	
	public virtual void Update () {
		if( Input.GetKeyDown ( KeyCode.None ) ){
			linkedLight.enabled = !linkedLight.enabled;
		}
	}
	
	public virtual void LightOff () { 
		linkedLight.enabled = false;
	}

}
