/*
 * Plays one randomly chosen clip from bulletSounds, then destroys its object ten seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RandomSound : MonoBehaviour {
	public AudioClip[] bulletSounds;
	public float audioRicochetteLength = 0.2f;
	
	void Start () {
		StartCoroutine(PlaySounds());
	}
	
	IEnumerator PlaySounds() {
		
		// Integer Random.Range excludes the maximum, so the index stays within the array.
		GetComponent<AudioSource>().clip = bulletSounds[Random.Range(0, bulletSounds.Length)];
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(10);
		
		Destroy(gameObject);
	}
}
