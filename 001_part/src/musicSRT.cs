/*
 * Main, run as a coroutine, plays the Voice clip once on the AudioSource after thirteen seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class musicSRT : MonoBehaviour {
    public AudioClip Voice;
    public IEnumerator Main() {
        yield return new WaitForSeconds(13);
        	GetComponent<AudioSource>().PlayOneShot(Voice);
    }
}
