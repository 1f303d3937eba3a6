/*
 * When Start runs, enables the PlayerController2, Freddyshoot and GFHealth components found on
 * this GameObject or its ancestors.
 */
using System;
using UnityEngine;

[Serializable]
public class GoldenFreddyLoadout : MonoBehaviour
{
	public virtual void Start()
	{
		var gFController = gameObject.GetComponentInParent<PlayerController2>();
		gFController.enabled = true;
		var gFShot = gameObject.GetComponentInParent<Freddyshoot>();
		gFShot.enabled = true;
		var gFHealth = gameObject.GetComponentInParent<GFHealth>();
		gFHealth.enabled = true;
	}
}
