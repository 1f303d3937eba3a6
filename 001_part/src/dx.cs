/*
 * Five seconds after any collider enters this trigger, loads the playground scene.
 */
using UnityEngine;
using System.Collections;

public class dx : MonoBehaviour { 
    IEnumerator OnTriggerEnter() {
        yield return new WaitForSeconds (5);
        Application.LoadLevel("playground");
    }
}
