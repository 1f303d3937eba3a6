/*
 * A button on the right edge of the screen toggles mask, unless maskblocker is active, in which
 * case the AudioBox object's source plays error.
 */
using UnityEngine;
[System.Serializable]
public class FNAF2Mask : MonoBehaviour {
	public GameObject mask;
	public GUIStyle maskgs;
	public GameObject maskblocker;
	public AudioClip error;
	public virtual void OnGUI () {
		AudioSource af = (AudioSource) GameObject.Find("AudioBox").GetComponent(typeof(AudioSource));
		if (GUI.Button(new Rect(Screen.width*0.85f, Screen.height*0.5f, Screen.width*0.15f, Screen.height/5f), string.Empty, maskgs)) {
			if (maskblocker.active == true) {
				af.PlayOneShot(error);
			} else {
				mask.active = !mask.active;
			}
		}
	}
}
