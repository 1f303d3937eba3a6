/*
 * Shows its object for about 0.1 seconds after start, then deactivates it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scoreboardenable : MonoBehaviour {
	IEnumerator Start () {
	gameObject.active = true;
	yield return new WaitForSeconds (0.1f);
	gameObject.active = false;
	}
}
