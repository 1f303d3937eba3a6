using System;
using UnityEngine;

[Serializable]
public class OnFoxy : MonoBehaviour
{
	/// <summary>
	/// Runs once when first enabled. A missing controller, FoxyShoot or FoxyHealth throws and skips
	/// the enables after it.
	/// </summary>
	public virtual void Start()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var foxyController = (PlayerController2)component;
		foxyController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FoxyShoot));
		var foxyShot = (FoxyShoot)component2;
		foxyShot.enabled = true;
		var component3 = gameObject.GetComponentInParent(typeof(FoxyHealth));
		var foxyHealth = (FoxyHealth)component3;
		foxyHealth.enabled = true;
	}
}
