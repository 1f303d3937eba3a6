/*
 * On any trigger entry, shows WitherBonnieObject for 2.5 seconds, then destroys it together with
 * this trigger object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WBOn : MonoBehaviour
{
	public GameObject WitherBonnieObject;
	
	public WBOn()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter()
	{
		this.WitherBonnieObject.active = true;
		yield return new WaitForSeconds(2.50f);
		Object.Destroy(this.WitherBonnieObject);
		Object.Destroy(this.gameObject);
	}
}
