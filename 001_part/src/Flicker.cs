using UnityEngine;
[System.Serializable]
public class Flicker : MonoBehaviour {
	public float timeOn = 0.1f;
	public float timeOff = 0.5f;
	public int changeTime = 5;
	public virtual void Update () {
		if (Time.time > changeTime) {
			((Light) GetComponent<Light>()).enabled = !((Light) GetComponent<Light>()).enabled;
			if (((Light) GetComponent<Light>()).enabled) {
				// The int cast drops fractions: Time.time 7.3 plus timeOn 0.1 stores 7.
				changeTime = (int) (Time.time + timeOn);
			} else {
				changeTime = (int) (Time.time + timeOff);
			}
		}
	}
}
