/*
 * Turns on player control for one character: each public method enables a PlayerController2 and
 * one health component found on this GameObject or an ancestor, then the Camera and AudioListener
 * on this GameObject itself. The methods differ only in which health type they look up, and
 * several share one: five use FreddyHealth, three BonnyHealth, two each ChicaHealth, FoxyHealth
 * and MangleHealth, and one each MarionetteHealth and BBHealth. Nothing here disables any
 * component, and no state is kept, so every call repeats its lookups.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterSwitchHandler : MonoBehaviour
{
	public virtual void OnTFreddy()
	{
		// GetComponentInParent checks this GameObject first and then walks up its ancestors,
		// returning the nearest PlayerController2; if none is found it returns null and the next
		// line throws a NullReferenceException.
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		// The health component is enabled after the controller, so a missing FreddyHealth throws
		// with the controller already switched on, leaving the character half enabled.
		var onTFreddyHealth = gameObject.GetComponentInParent<FreddyHealth>();
		onTFreddyHealth.enabled = true;
		// Camera and AudioListener are found with GetComponent, so unlike the two components above
		// they must sit on this exact GameObject, not on a parent.
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		// Enabling the AudioListener together with the Camera keeps what is heard tied to the same
		// object whose view is rendered.
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Same four steps as OnTFreddy, with BonnyHealth as the health component; OnWBonnie and
	/// OnBonnie do exactly the same.
	/// </summary>
	public virtual void OnTBonnie()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onTBonnieHealth = gameObject.GetComponentInParent<BonnyHealth>();
		onTBonnieHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Same result as OnWChica: both enable ChicaHealth.
	/// </summary>
	public virtual void OnTChica()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onTChicaHealth = gameObject.GetComponentInParent<ChicaHealth>();
		onTChicaHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Same result as EnableFoxyControlDirect: both enable FoxyHealth.
	/// </summary>
	public virtual void EnableFoxyControl()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onWFoxHealth = gameObject.GetComponentInParent<FoxyHealth>();
		onWFoxHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void OnMangle()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onMangleHealth = gameObject.GetComponentInParent<MangleHealth>();
		onMangleHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// OnMangle and OnOMangle both look up MangleHealth, so calling either gives the same result.
	/// </summary>
	public virtual void OnOMangle()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onOMangleHealth = gameObject.GetComponentInParent<MangleHealth>();
		onOMangleHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Only method here that enables MarionetteHealth.
	/// </summary>
	public virtual void OnMarionette()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onMarionetteHealth = gameObject.GetComponentInParent<MarionetteHealth>();
		onMarionetteHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Only method here that enables BBHealth.
	/// </summary>
	public virtual void EnableBBControl()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onBBHealth = gameObject.GetComponentInParent<BBHealth>();
		onBBHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void OnWChica()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onWChicaHealth = gameObject.GetComponentInParent<ChicaHealth>();
		onWChicaHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void OnWBonnie()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onWBonnieHealth = gameObject.GetComponentInParent<BonnyHealth>();
		onWBonnieHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// GFreddy, GFreddy2, OnSFreddy, OnTFreddy and OnFreddy all enable FreddyHealth, so which of
	/// them is called makes no difference.
	/// </summary>
	public virtual void GFreddy()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var gFreddyHealth = gameObject.GetComponentInParent<FreddyHealth>();
		gFreddyHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void GFreddy2()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var gFreddy2Health = gameObject.GetComponentInParent<FreddyHealth>();
		gFreddy2Health.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void OnSFreddy()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onSFreddyHealth = gameObject.GetComponentInParent<FreddyHealth>();
		onSFreddyHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	/// <summary>
	/// Calling any of these methods again is harmless: setting enabled to true on an already
	/// enabled component changes nothing.
	/// </summary>
	public virtual void OnFreddy()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onFreddyHealth = gameObject.GetComponentInParent<FreddyHealth>();
		onFreddyHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void OnBonnie()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onBonnieHealth = gameObject.GetComponentInParent<BonnyHealth>();
		onBonnieHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}

	public virtual void EnableFoxyControlDirect()
	{
		var playerController = gameObject.GetComponentInParent<PlayerController2>();
		playerController.enabled = true;
		var onFoxHealth = gameObject.GetComponentInParent<FoxyHealth>();
		onFoxHealth.enabled = true;
		var camera = gameObject.GetComponent<Camera>();
		camera.enabled = true;
		var listener = gameObject.GetComponent<AudioListener>();
		listener.enabled = true;
	}
}
