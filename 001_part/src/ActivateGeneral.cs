/*
 * When a collider tagged Player enters, turns on both assigned objects and destroys this object
 * one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ActivateGeneral : MonoBehaviour
{
	public GameObject PrimaryObject;
	public GameObject SecondaryObject;
	
	public ActivateGeneral()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider pl)
	{
		if (pl.tag == "Player") {
			this.SecondaryObject.active = true;
			this.PrimaryObject.active = true;
			yield return new WaitForSeconds(1);
			// Destroying this object means the trigger can fire only once.
			Object.Destroy(this.gameObject);
		}
	}
}
