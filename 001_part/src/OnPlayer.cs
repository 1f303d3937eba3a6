using System;
using UnityEngine;

[Serializable]
public class OnPlayer : MonoBehaviour
{
	/// <summary>
	/// Runs once when first enabled. If Shoot is missing, the exception leaves OnlineHealth
	/// disabled.
	/// </summary>
	public virtual void Start()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(Shoot));
		var shot = (Shoot)component2;
		shot.enabled = true;
		var component3 = gameObject.GetComponentInParent(typeof(OnlineHealth));
		var playerHealth = (OnlineHealth)component3;
		playerHealth.enabled = true;
	}
}
