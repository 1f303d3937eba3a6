/*
 * When a Player-tagged collider enters, plays Sound through musicbox, then after 1.5 seconds sets
 * VentError on the Functionality component of _MasterManagement.
 */
using UnityEngine;
using System.Collections;

public class ee : MonoBehaviour {
public AudioClip Sound;
	public GameObject musicbox;
    IEnumerator OnTriggerEnter(Collider otherObj){
     Functionality func = GameObject.Find("_MasterManagement").GetComponent<Functionality>();

        if (otherObj.tag == "Player")
        {
			musicbox.GetComponent<AudioSource>().PlayOneShot (Sound);
            yield return new WaitForSeconds (1.5f);
            func.VentError = true;

        }
    }
}
