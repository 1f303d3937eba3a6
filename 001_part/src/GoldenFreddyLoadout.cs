using System;
using UnityEngine;

[Serializable]
public class GoldenFreddyLoadout : MonoBehaviour
{
	/// <summary>
	/// Runs once when first enabled, turning on the controller, Freddyshoot and GFHealth found on
	/// this object or its ancestors.
	/// </summary>
	public virtual void Start()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var gFController = (PlayerController2)component;
		gFController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(Freddyshoot));
		var gFShot = (Freddyshoot)component2;
		gFShot.enabled = true;
		var component3 = gameObject.GetComponentInParent(typeof(GFHealth));
		var gFHealth = (GFHealth)component3;
		gFHealth.enabled = true;
	}
}
