using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerSoundOnce : MonoBehaviour {
    public AudioClip Sound;
    bool hasPlayed;
    /// <summary>
    /// Unity runs this as a coroutine; hasPlayed is set when the 15-second wait begins, so a
    /// second entry during it plays nothing.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider otherObj) {
        if(otherObj.tag != "MainCamera")
        {
            yield break;
            }
        if (!hasPlayed)
        {
            hasPlayed = true;
            yield return new WaitForSeconds(15);
            		GetComponent<AudioSource>().PlayOneShot(Sound);
        }

    }
}
