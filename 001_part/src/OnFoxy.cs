/*
 * When Start runs, enables the PlayerController2, FoxyShoot and FoxyHealth components found on
 * this GameObject or its ancestors.
 */
using System;
using UnityEngine;

[Serializable]
public class OnFoxy : MonoBehaviour
{
	public virtual void Start()
	{
		var foxyController = gameObject.GetComponentInParent<PlayerController2>();
		foxyController.enabled = true;
		var foxyShot = gameObject.GetComponentInParent<FoxyShoot>();
		foxyShot.enabled = true;
		var foxyHealth = gameObject.GetComponentInParent<FoxyHealth>();
		foxyHealth.enabled = true;
	}
}
