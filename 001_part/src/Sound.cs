using UnityEngine;

[System.Serializable]
public class sound : MonoBehaviour {
    public AudioClip Sound;
    bool hasPlayed;
    public virtual void OnTriggerEnter(Collider otherObj) {
        if(otherObj.tag != "Player")
        {
            return;
            }
        // Plays only on the player's first entry; later entries stay silent.
        if (!hasPlayed)
        {
            		GetComponent<AudioSource>().PlayOneShot(Sound);
            		hasPlayed = true;
        }
    }
}
