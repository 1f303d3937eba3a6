/*
 * Handles a networked melee attack. Checker limits how often MangleFire runs, using fireRate.
 * MangleFire casts a short ray forward and, when it hits a recognised tag, sends a damage RPC to
 * the PhotonView on the hit object and flashes a hit marker. It then plays the swing locally and
 * asks the other clients to play it on netAnim. shooterID sets both the reach of the ray and which
 * remote swing clip plays, so IDs 10 and 11 behave differently through the same component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MangleApply : Photon.MonoBehaviour
{
	public GameObject weaponAnim;
	
	public GameObject netAnim;
	
	public GameObject maincam;
	
	public GameObject weaponcam;
	
	public int damage;
	
	public RaycastHit hit;
	
	/// <summary>
	/// Only 10 and 11 cast a ray: 10 reaches 3 units and 11 reaches 6. Any other value still swings
	/// and sends the animation RPC but does no damage. It is also passed along with every damage
	/// RPC.
	/// </summary>
	public int shooterID = 10;
	
	public GameObject hitm;
	
	/// <summary>
	/// Minimum number of seconds between two fires that pass through Checker.
	/// </summary>
	public float fireRate = 0.1f;
	
	/// <summary>
	/// Earliest Time.time at which Checker may fire again. It starts at 0, so the first call fires.
	/// </summary>
	private float nextFireTime;
	
	public MangleApply() : base()
	{
	}

	/// <summary>
	/// Fires at most once per fireRate seconds, however often it is called. With fireRate 0.1 and a
	/// last fire at 5.05, a call at 5.12 does nothing and a call at 5.16 fires.
	/// </summary>
	public virtual void Checker()
	{
		// After an idle gap longer than fireRate, this pulls the mark back to one frame before
		// now. For example, a mark of 2.0, a time of 5.0 and a fireRate of 0.1 give a mark of
		// about 4.98, so the check below passes.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (Time.time > nextFireTime)
		{
			MangleFire();
			// The next allowed time counts from this call, so a fire at 5.05 blocks further fires
			// until after 5.15.
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void MangleFire()
	{
		// The local forward direction, scaled by 2 and turned into world space. It serves only as
		// a direction; the reach comes from the distance argument passed to Raycast.
		Vector3 fwd = gameObject.transform.TransformDirection(Vector3.forward * 2);
		RaycastHit hit = default(RaycastHit);
		Vector3 position = transform.position;
		// ID 10 casts the short ray, 3 units long.
		if ((shooterID == 10) && Physics.Raycast(transform.position, fwd, out hit, 3))
		{
			Vector3 shootPosition = hit.point;
			Quaternion shootRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			// The tag checks run one after another with no else. Player and Player2 both go to
			// ApplyDamage, and the Chica, Bonnie and Freddy tag variants share their character's
			// handler. The collider's GameObject must carry a PhotonView, because the RPC is sent
			// through whatever GetComponent returns.
			if (hit.transform.tag == "Player")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				// AllBuffered runs the RPC on every client, this one included, and keeps it in the
				// room buffer so that clients who join later also receive it.
				i.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				// Each matching tag starts its own hit-marker flash.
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
			// The Bonnie tags are read from the collider's own object. The other checks read
			// hit.transform, which is the object of the attached Rigidbody when one exists.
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
			if (hit.transform.tag == "Marionette")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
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
		// ID 11 repeats the same tag table with double the reach, 6 units. The checks run in a
		// different order, but each tag maps to the same RPC as before.
		if ((shooterID == 11) && Physics.Raycast(transform.position, fwd, out hit, 6))
		{
			Vector3 shootPosition = hit.point;
			Quaternion shootRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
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
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine_Auto(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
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
			if (hit.transform.tag == "Marionette")
			{
				PhotonView i = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				i.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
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
		// Rewinding before Play restarts the clip from its start even while the previous swing is
		// still playing. This part runs whether or not the ray hit anything.
		weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
		weaponAnim.GetComponent<Animation>().Play("HitAnim");
		// Others leaves out this client, which has already played the local weapon clip. ID 11
		// requests the second swing clip; every other ID requests the first.
		if (shooterID == 11)
		{
			photonView.RPC("playNetworkAnim2", PhotonTargets.Others);
		}
		else
		{
			photonView.RPC("playNetworkAnim", PhotonTargets.Others);
		}
	}

	/// <summary>
	/// Runs on the remote clients when MangleFire sends it, and plays the swing on the model those
	/// players see.
	/// </summary>
	[UnityEngine.RPC]
	public virtual void playNetworkAnim()
	{
		netAnim.GetComponent<Animation>().Play("mangleswing");
	}

	[UnityEngine.RPC]
	public virtual void playNetworkAnim2()
	{
		netAnim.GetComponent<Animation>().Play("omangleswing");
	}

	/// <summary>
	/// Shows hitm for 0.2 seconds. Runs can overlap when hits land closer together than that, and
	/// whichever finishes first hides the marker for all of them.
	/// </summary>
	public virtual IEnumerator hitmarker()
	{
		hitm.active = true;
		yield return new WaitForSeconds(0.2f);
		hitm.active = false;
	}
}
