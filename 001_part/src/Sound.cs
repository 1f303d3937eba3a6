using UnityEngine;

[System.Serializable]
public class sound : MonoBehaviour {
    public AudioClip Sound;
    bool hasPlayed;
    public virtual void OnTriggerEnter(Collider otherObj) {
        if(otherObj.tag == "Player")
        {
            }
        // Plays only on the first entry by any collider; later entries stay silent.
        if (!hasPlayed)
        {
            		GetComponent<AudioSource>().PlayOneShot(Sound);
            		hasPlayed = true;
        }
    }
}
