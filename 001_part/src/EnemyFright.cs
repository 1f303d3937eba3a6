/*
 * Plays scareSound here when a collider entering the trigger has its attached rigidbody on the
 * enemy object.
 */
using UnityEngine;
using System.Collections;

public class EnemyFright : MonoBehaviour {
	
	public GameObject enemy;
	public AudioClip scareSound;
	
	public virtual IEnumerator OnTriggerEnter ( Collider Col ) {
		if ( Col.attachedRigidbody &&  Col.attachedRigidbody.gameObject == enemy){
			AudioSource.PlayClipAtPoint(scareSound, transform.position);
		}
		yield break;
	}
}
