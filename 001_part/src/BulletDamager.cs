/*
 * Destroys its game object two seconds after Start when the object is active.
 */
using UnityEngine;
using System.Collections;

public class BulletDamager : MonoBehaviour {
	
	public int damage = 5;
	
	public virtual IEnumerator Start (){
		bool go = true;
		if (gameObject.active == go){
			yield return new WaitForSeconds (2);
			Destroy(gameObject);
		}
	}
}
