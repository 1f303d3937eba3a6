/*
 * Handles a networked melee attack with the same flow as the other Apply behaviour. Checker limits
 * calls to MarionetteFire by fireRate. MarionetteFire casts a 3-unit ray forward and sends a
 * damage RPC for each recognised tag, which also flashes the hit marker. It then plays the swing
 * locally and on the other clients. Its tag table has no Marionette entry and instead maps the
 * Mangle tags to ApplyMangleDamage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MarionetteApply : Photon.MonoBehaviour
{
	public GameObject weaponAnim;
	
	public GameObject netAnim;
	
	public int damage;
	
	public RaycastHit hit;
	
	/// <summary>
	/// Not used for any branching here; it is only passed along with each damage RPC.
	/// </summary>
	public int shooterID = 13;
	
	public GameObject hitm;
	
	/// <summary>
	/// At 0.7 seconds, firing through Checker happens at most about once every 0.7 seconds.
	/// </summary>
	public float fireRate = 0.7f;
	
	private float nextFireTime;
	
	public MarionetteApply() : base()
	{
	}

	/// <summary>
	/// A fire at 10.0 sets the next allowed time to 10.7. A call at 10.5 does nothing and a call at
	/// 10.8 fires. After a long idle gap, the mark is first pulled back to one frame before now.
	/// </summary>
	public virtual void Checker()
	{
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (Time.time > nextFireTime)
		{
			MarionetteFire();
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void MarionetteFire()
	{
		Vector3 fwd = gameObject.transform.TransformDirection(Vector3.forward * 2);
		RaycastHit hit = default(RaycastHit);
		Vector3 position = transform.position;
		// A single 3-unit ray, whatever the value of shooterID.
		if (Physics.Raycast(transform.position, fwd, out hit, 3))
		{
			Vector3 shootPosition = hit.point;
			Quaternion shootRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			// The checks run independently with no else. The hit collider's object needs a
			// PhotonView for the RPC, which AllBuffered delivers to every client, this one
			// included, and to clients who join later.
			if (hit.transform.tag == "Player")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			// The Bonnie tags are read from the collider's own object, while the others use
			// hit.transform, which is the Rigidbody's object when there is one.
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "TFreddy")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			// Both Mangle and OMangle route to the same ApplyMangleDamage handler.
			if (hit.transform.tag == "Mangle")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "WFox")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "GFreddy")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "GFreddy2")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "Player2")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "SFreddy")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
		}
		// The swing restarts from its beginning and plays whether or not the ray hit anything.
		weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
		weaponAnim.GetComponent<Animation>().Play("HitAnim");
		// Only the other clients play netAnim's clip, because this client has already shown its
		// local weapon animation.
		photonView.RPC("playNetworkAnim", PhotonTargets.Others);
	}

	[UnityEngine.RPC]
	public virtual void playNetworkAnim()
	{
		netAnim.GetComponent<Animation>().Play("marionetteswing");
	}

	/// <summary>
	/// Shows hitm for 0.2 seconds. If two hits overlap, the first coroutine to finish hides the
	/// marker.
	/// </summary>
	public virtual IEnumerator hitmarker()
	{
		hitm.active = true;
		yield return new WaitForSeconds(0.2f);
		hitm.active = false;
	}
}
