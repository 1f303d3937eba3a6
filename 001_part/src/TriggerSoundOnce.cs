using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerSoundOnce : MonoBehaviour {
    public AudioClip Sound;
    bool hasPlayed;
    /// <summary>
    /// Unity runs this as a coroutine; hasPlayed is set only after the 15-second wait.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider otherObj) {
        if(otherObj.tag == "MainCamera")
        {
            }
        if (!hasPlayed)
        {
            yield return new WaitForSeconds(15);
            		GetComponent<AudioSource>().PlayOneShot(Sound);
            		hasPlayed = true;
        }

    }
}
