using System;
using UnityEngine;

/// <summary>
/// Each public method hands control to one character. It enables, in this order, PlayerController2
/// and that character's health component on this object or an ancestor, then the Camera and
/// AudioListener on this object itself. Nothing here disables a component, so calling two methods
/// leaves both health components enabled.
/// </summary>
[Serializable]
public class CharacterSwitchHandler : MonoBehaviour
{
	/// <summary>
	/// Enables FreddyHealth. GFreddy, GFreddy2, OnSFreddy and OnFreddy use the same type, so these
	/// five differ only in name.
	/// </summary>
	public virtual void OnTFreddy()
	{
		// GetComponentInParent checks this GameObject first and then each ancestor, so the nearest
		// PlayerController2 up the hierarchy is the one enabled.
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		// If no PlayerController2 is found, this line throws and the health, camera and listener
		// below stay disabled. The same holds for each lookup that follows.
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FreddyHealth));
		var onTFreddyHealth = (FreddyHealth)component2;
		onTFreddyHealth.enabled = true;
		// GetComponent looks only at this GameObject, so the handler must sit on the same object
		// as the Camera and AudioListener. The controller and health may sit higher up.
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		// Unity expects a single active AudioListener in a scene, and enabling this one does not
		// switch any other off.
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// Enables BonnyHealth, as OnWBonnie and OnBonnie also do.
	/// </summary>
	public virtual void OnTBonnie()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(BonnyHealth));
		var onTBonnieHealth = (BonnyHealth)component2;
		onTBonnieHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// Enables ChicaHealth, the same type OnWChica enables.
	/// </summary>
	public virtual void OnTChica()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(ChicaHealth));
		var onTChicaHealth = (ChicaHealth)component2;
		onTChicaHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// Enables FoxyHealth, as EnableFoxyControlDirect does. Unlike OnFoxy, it leaves FoxyShoot
	/// untouched.
	/// </summary>
	public virtual void EnableFoxyControl()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FoxyHealth));
		var onWFoxHealth = (FoxyHealth)component2;
		onWFoxHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// OnMangle and OnOMangle both enable MangleHealth.
	/// </summary>
	public virtual void OnMangle()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(MangleHealth));
		var onMangleHealth = (MangleHealth)component2;
		onMangleHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnOMangle()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(MangleHealth));
		var onOMangleHealth = (MangleHealth)component2;
		onOMangleHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// Enables MarionetteHealth.
	/// </summary>
	public virtual void OnMarionette()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(MarionetteHealth));
		var onMarionetteHealth = (MarionetteHealth)component2;
		onMarionetteHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	/// <summary>
	/// Enables BBHealth.
	/// </summary>
	public virtual void EnableBBControl()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(BBHealth));
		var onBBHealth = (BBHealth)component2;
		onBBHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnWChica()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(ChicaHealth));
		var onWChicaHealth = (ChicaHealth)component2;
		onWChicaHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnWBonnie()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(BonnyHealth));
		var onWBonnieHealth = (BonnyHealth)component2;
		onWBonnieHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void GFreddy()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FreddyHealth));
		var gFreddyHealth = (FreddyHealth)component2;
		gFreddyHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void GFreddy2()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FreddyHealth));
		var gFreddy2Health = (FreddyHealth)component2;
		gFreddy2Health.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnSFreddy()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FreddyHealth));
		var onSFreddyHealth = (FreddyHealth)component2;
		onSFreddyHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnFreddy()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FreddyHealth));
		var onFreddyHealth = (FreddyHealth)component2;
		onFreddyHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void OnBonnie()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(BonnyHealth));
		var onBonnieHealth = (BonnyHealth)component2;
		onBonnieHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}

	public virtual void EnableFoxyControlDirect()
	{
		var component = gameObject.GetComponentInParent(typeof(PlayerController2));
		var playerController = (PlayerController2)component;
		playerController.enabled = true;
		var component2 = gameObject.GetComponentInParent(typeof(FoxyHealth));
		var onFoxHealth = (FoxyHealth)component2;
		onFoxHealth.enabled = true;
		var component3 = gameObject.GetComponent(typeof(Camera));
		var camera = (Camera)component3;
		camera.enabled = true;
		var component4 = gameObject.GetComponent(typeof(AudioListener));
		var listener = (AudioListener)component4;
		listener.enabled = true;
	}
}
