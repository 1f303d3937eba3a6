/*
 * Main, run as a coroutine, plays the clip asder once on the AudioSource after two seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class music2 : MonoBehaviour {
    public AudioClip asder;
    public IEnumerator Main() {
        yield return new WaitForSeconds(2);
        	GetComponent<AudioSource>().PlayOneShot(asder);
    }
}
