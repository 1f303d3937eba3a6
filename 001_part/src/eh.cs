using UnityEngine;
using System.Collections;

public class eh : MonoBehaviour {
    
    public AudioClip Sound;
    bool hasPlayed = false;
    /// <summary>
    /// Only the main camera starts this.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider otherObj){
        if (otherObj.tag != "MainCamera")
        {
            yield break;
        }
        // Flag is set as the wait begins, so entries within those 7 seconds play nothing more.
        if (!hasPlayed)
        {
            hasPlayed = true;
            yield return new WaitForSeconds (7);
            GetComponent<AudioSource>().PlayOneShot (Sound);
        }
    }
}
