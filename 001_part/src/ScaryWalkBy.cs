/*
 * On any trigger entry, plays Walker's WalkBy animation and shows popup. After 4 seconds it
 * destroys Walker and this trigger object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScaryWalkBy : MonoBehaviour
{
	public GameObject Walker;
	public GameObject popup;
	
	public ScaryWalkBy()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter()
	{
		this.Walker.GetComponent<Animation>().Play("WalkBy");
		this.popup.active = true;
		yield return new WaitForSeconds(4);
		Object.Destroy(this.Walker);
		Object.Destroy(this.gameObject);
	}
}
