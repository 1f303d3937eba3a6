/*
 * When Start runs, enables the PlayerController2, Shoot and OnlineHealth components found on this
 * GameObject or its ancestors.
 */
using System;
using UnityEngine;

[Serializable]
public class OnPlayer : MonoBehaviour
{
	public virtual void Start()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var shot = gameObject.GetComponentInParent<Shoot>();
		shot.enabled = true;
		var playerHealth = gameObject.GetComponentInParent<OnlineHealth>();
		playerHealth.enabled = true;
	}
}
