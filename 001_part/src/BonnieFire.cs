/*
 * Gives a character a short-range melee strike that is synchronised over Photon. Checker
 * rate-limits the strike with nextFireTime, and BonnyFire does the actual work. BonnyFire casts a
 * ray forward from the object, and shooterID picks which set of tags counts as a target. For each
 * matching tag it sends a damage RPC to the hit object's PhotonView and briefly shows a hit
 * marker. It then plays the swing sound and the local swing animation, and asks the other clients
 * to play the matching remote swing through one of the three playNetworkAnim RPCs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class BonnieFire : Photon.MonoBehaviour
{
	/// <summary>
	/// Local swing animation object; its "HitAnim" clip is rewound and replayed on every strike.
	/// </summary>
	public GameObject weaponAnim;
	public AudioClip soundFire;
	/// <summary>
	/// Object whose Animation plays the swing clips when the playNetworkAnim RPCs arrive from
	/// another client.
	/// </summary>
	public GameObject netAnim;
	/// <summary>
	/// Sent unchanged as the first RPC argument to every damage call, so each hit deals this
	/// amount.
	/// </summary>
	public int damage;
	/// <summary>
	/// Not read by BonnyFire, which uses its own local RaycastHit.
	/// </summary>
	public RaycastHit hit;
	/// <summary>
	/// Picks the target-tag table in BonnyFire (5, 7 or 15) and the remote animation RPC. It is
	/// also sent as the second damage RPC argument, so receivers can tell who hit them.
	/// </summary>
	public int shooterID;
	/// <summary>
	/// Hit-marker object that hitmarker switches on for 0.2 seconds.
	/// </summary>
	public GameObject hitm;
	public float fireRate;
	/// <summary>
	/// Earliest Time.time at which the next strike may happen.
	/// </summary>
	private float nextFireTime;

	/// <summary>
	/// Defaults apply only to fresh instances. Values serialized on the component replace them when
	/// Unity loads it.
	/// </summary>
	public BonnieFire()
	{
		float baseDamage = 50f;
		damage = (int)baseDamage;
		shooterID = 5;
		fireRate = 0.9f;
	}

	/// <summary>
	/// Fires at most once per fireRate seconds. Example with fireRate 0.9, Time.time 10 and a stale
	/// nextFireTime of 5: 9.1 &gt; 5 resets nextFireTime to 10 minus the frame delta, the strike
	/// fires, and nextFireTime becomes 10.9. At time 10.5 nothing happens, and at 10.95 it fires
	/// again.
	/// </summary>
	public virtual void Checker()
	{
		// If the timer lags more than one fireRate behind, pull it up to just before now, so it
		// fires this frame and schedules from the current time.
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (!(Time.time <= nextFireTime))
		{
			BonnyFire();
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void BonnyFire()
	{
		// World-space forward of length 2. TransformDirection ignores scale, so the ray's reach
		// comes only from the maximum distance of 2 passed to Raycast.
		Vector3 direction = transform.gameObject.transform.TransformDirection(new Vector3(0, 0, 2));
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 origin = transform.position;
		// Only the block whose shooterID matches runs. Each block does its own raycast and checks
		// the hit against its own tag list.
		if (shooterID == 5 && UnityEngine.Physics.Raycast(transform.position, direction, out hitInfo, 2))
		{
			Vector3 point = hitInfo.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
			// Each matching tag sends its damage RPC with AllBuffered, so every client runs it and
			// Photon stores it for clients that join later. Most checks read the tag from
			// hitInfo.transform, which is the rigidbody's transform when there is one. The Freddy
			// check here reads the collider's own tag, so the two can differ.
			if (hitInfo.transform.tag == "Player")
			{
				// Assumes the hit object carries a PhotonView. If it has none, the cast yields
				// null and the RPC call throws.
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Chica")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.collider.tag == "Freddy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Foxy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "GFreddy2")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
		}
		// Team 7 and team 15 use the same tag table and the same damage RPC names. They differ
		// only in the remote animation they trigger further down.
		if (shooterID == 7 && UnityEngine.Physics.Raycast(transform.position, direction, out hitInfo, 2))
		{
			if (hitInfo.transform.tag == "Player2")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "TChica")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "WChica")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			// Reads the collider's tag, like the Freddy check for shooterID 5.
			if (hitInfo.collider.tag == "TFreddy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Mangle")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "OMangle")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Marionette")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "BB")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "WFox")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "GFreddy2")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "SFreddy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
		}
		if (shooterID == 15 && UnityEngine.Physics.Raycast(transform.position, direction, out hitInfo, 2))
		{
			if (hitInfo.transform.tag == "Player2")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "TChica")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "WChica")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			// Collider tag again, matching the team 7 block.
			if (hitInfo.collider.tag == "TFreddy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Mangle")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "OMangle")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "Marionette")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "BB")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "WFox")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "GFreddy2")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
			if (hitInfo.transform.tag == "SFreddy")
			{
				PhotonView targetView = (PhotonView)hitInfo.collider.gameObject.GetComponent(typeof(PhotonView));
				targetView.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[2] { damage, shooterID });
				StartCoroutine(hitmarker());
			}
		}
		// The swing sound only plays when an AudioSource is attached. Without one the strike still
		// happens, just silently.
		if (GetComponent(typeof(AudioSource)))
		{
			GetComponent<AudioSource>().clip = soundFire;
			GetComponent<AudioSource>().Play();
		}
		// Rewinding first restarts "HitAnim" from the beginning even when the previous swing is
		// still playing.
		weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
		weaponAnim.GetComponent<Animation>().Play("HitAnim");
		// Others excludes this client, which already played weaponAnim locally. Each shooterID
		// maps to a different remote swing clip. Any other shooterID sends no remote animation.
		if (shooterID == 7)
		{
			photonView.RPC("playNetworkAnim3", PhotonTargets.Others);
		}
		if (shooterID == 5)
		{
			photonView.RPC("playNetworkAnim2", PhotonTargets.Others);
		}
		if (shooterID == 15)
		{
			photonView.RPC("playNetworkAnim4", PhotonTargets.Others);
		}
	}

	/// <summary>
	/// Remote-side swing for shooterID 5.
	/// </summary>
	[RPC]
	public virtual void playNetworkAnim2()
	{
		netAnim.GetComponent<Animation>().Play("bonswing");
	}

	/// <summary>
	/// Remote-side swing for shooterID 7.
	/// </summary>
	[RPC]
	public virtual void playNetworkAnim3()
	{
		netAnim.GetComponent<Animation>().Play("tbonswing");
	}

	/// <summary>
	/// Remote-side swing for shooterID 15.
	/// </summary>
	[RPC]
	public virtual void playNetworkAnim4()
	{
		netAnim.GetComponent<Animation>().Play("wbonswing");
	}

	/// <summary>
	/// Shows the marker for 0.2 seconds. Each hit starts its own coroutine, so an earlier coroutine
	/// can switch the marker off while a later one still expects it visible. At the default
	/// fireRate of 0.9 the two do not overlap.
	/// </summary>
	public virtual IEnumerator hitmarker()
	{
		hitm.active = true;
		yield return new WaitForSeconds(0.2f);
		hitm.active = false;
	}
}
