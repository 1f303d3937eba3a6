/*
 * Three seconds after any collider enters this trigger, loads the MobileDemoJoystick scene.
 */
using UnityEngine;
using System.Collections;

public class  backtolevel : MonoBehaviour {
    IEnumerator OnTriggerEnter() {
        yield return new WaitForSeconds (3);
        Application.LoadLevel("MobileDemoJoystick");
    }
}
