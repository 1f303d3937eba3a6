using UnityEngine;
[System.Serializable]
public class Flicker : MonoBehaviour {
	public float timeOn = 0.1f;
	public float timeOff = 0.5f;
	public float changeTime = 5;
	public virtual void Update () {
		if (Time.time > changeTime) {
			GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
			// The next switch comes timeOn seconds from now while lit, timeOff while dark.
			if (GetComponent<Light>().enabled) {
				changeTime = Time.time + timeOn;
			} else {
				changeTime = Time.time + timeOff;
			}
		}
	}
}
