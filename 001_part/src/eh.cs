using UnityEngine;
using System.Collections;

public class eh : MonoBehaviour {
    
    public AudioClip Sound;
    bool hasPlayed = false;
    /// <summary>
    /// The tag check is empty, so any collider starts this.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider otherObj){
        if (otherObj.tag == "MainCamera")
        {
        
        }
        // Flag is set only after the wait, so entries within those 7 seconds each queue one more
        // play.
        if (!hasPlayed)
        {
            yield return new WaitForSeconds (7);
            GetComponent<AudioSource>().PlayOneShot (Sound);
            hasPlayed = true;
        }
    }
}
