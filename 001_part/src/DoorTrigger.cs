/*
 * Each ApplyDamage call starts Action, which plays the door's open or close animation according to
 * opened and then flips it. isAction blocks further toggles for waitTime seconds, after which
 * soundOpen plays at this trigger's position.
 */
using UnityEngine;
using System.Collections;

public class DoorTrigger : MonoBehaviour {
	
	public GameObject door;
	private bool opened = false;
	public float waitTime;
	private bool isAction = false;
	public AudioClip soundOpen;
	
	public virtual void Close(){
		door.GetComponent<Animation> ().CrossFade("garageclose");
	}
	public virtual void Open(){
		door.GetComponent<Animation> ().CrossFade("garageopen");
	}
	public virtual IEnumerator Action () { 
		// Calls made while isAction is set match neither branch and are ignored.
		if (opened == false && isAction == false) {
			Open ();
			opened = true;
			isAction = true;
			yield return new WaitForSeconds ( waitTime );
			isAction = false;
			AudioSource.PlayClipAtPoint ( soundOpen, transform.position );
		} else if (opened == true && isAction == false){
			Close();
			opened = false;
			isAction = true;
			yield return new WaitForSeconds ( waitTime );
			isAction = false;
			AudioSource.PlayClipAtPoint ( soundOpen, transform.position );
		}
	}
	public virtual void ApplyDamage (){
		StartCoroutine(Action());
	}
}
