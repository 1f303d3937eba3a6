/*
 * Five seconds after any collider enters this trigger, the application quits.
 */
using UnityEngine;
using System.Collections;

public class  goldfredlose : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
    IEnumerator OnTriggerEnter() {
        yield return new WaitForSeconds (5);
        Application.Quit();
    }
}
