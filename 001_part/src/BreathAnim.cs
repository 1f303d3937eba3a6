/*
 * Each frame plays the anim clip unless Fire2 is held, in which case it crossfades to IdleAnimAXE.
 */
using UnityEngine;

[System.Serializable]
public class BreathAnim : MonoBehaviour {
	public string anim = "DrawUnsil";
	
	void Update () {
		if (!Input.GetButton("Fire2"))
		GetComponent<Animation>().Play(anim);
		else
		GetComponent<Animation>().CrossFade("IdleAnimAXE");
	}
}
