/*
 * A click shows bbgo and plays fnaf once, hiding bbgo after three seconds, while Update counts the
 * cooldown down.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class BBRadio : MonoBehaviour {
	public GameObject bbgo;
	public float itstillgoing;
	public AudioClip fnaf;
	public virtual IEnumerator OnMouseDown () {
		// A click within five seconds of the last start only hides bbgo.
		if (itstillgoing > 0) {
			bbgo.active = false;
			yield break;
		}
		bbgo.active = true;
		GetComponent<AudioSource>().PlayOneShot(fnaf);
		itstillgoing = 5;
		yield return new WaitForSeconds(3);
		bbgo.active = false;
	}
	public virtual void Update () {
		itstillgoing -= Time.deltaTime;
	}
}
