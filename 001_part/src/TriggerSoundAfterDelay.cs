using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerSoundAfterDelay : MonoBehaviour {
    public AudioClip Sound;
    bool hasPlayed;
    /// <summary>
    /// Unity runs this as a coroutine; hasPlayed is set only after the 19-second wait.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider otherObj) {
        if(otherObj.tag == "MainCamera")
        {
            }
        if (!hasPlayed)
        {
            yield return new WaitForSeconds(19);
            		GetComponent<AudioSource>().PlayOneShot(Sound);
            		hasPlayed = true;
        }

    }
}
