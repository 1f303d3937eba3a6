/*
 * Hides OfficeItems while any collider is inside this trigger and shows it again when the collider
 * leaves.
 */
using UnityEngine;

[System.Serializable]
public class Fnafpartyroom : MonoBehaviour
{
	public GameObject OfficeItems;
	
	public Fnafpartyroom()
	{
	}
	
	public virtual void  OnTriggerEnter()
	{
		this.OfficeItems.active = false;
	}
	
	public virtual void  OnTriggerExit()
	{
		this.OfficeItems.active = true;
	}
}
