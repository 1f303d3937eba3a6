/*
 * Runs a short-range networked melee swing. Checker spaces swings by fireRate, and each swing,
 * FreddyFire, casts a 3-unit ray forward from this object. It maps the hit object's tag to a
 * damage RPC name, with the set of tags chosen by shooterID, and sends that RPC buffered to all
 * clients. Every swing also replays the local HitAnim clip and asks other clients, through one of
 * three RPCs, to play a matching clip on netAnim. Each matched tag flashes hitm for 0.2 seconds
 * through hitmarker, and nextFireTime is the only state kept between swings.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Photon;

[Serializable]
public class FreddyApply : Photon.MonoBehaviour
{
	/// <summary>
	/// Its Animation component plays HitAnim on this client on every swing, whether or not anything
	/// is hit.
	/// </summary>
	public GameObject weaponAnim;
	/// <summary>
	/// Its Animation component plays the swing clips when the playNetworkAnim RPCs arrive from
	/// another client.
	/// </summary>
	public GameObject netAnim;
	/// <summary>
	/// Damage sent for shooterID 1 and 6; the shooterID 17 branch sends its own random value and
	/// leaves this field unchanged.
	/// </summary>
	public int damage;
	public RaycastHit hit;
	/// <summary>
	/// Picks the branch in FreddyFire: only 1, 6 and 17 raycast and send a network animation RPC,
	/// while any other value just plays HitAnim locally. It is also passed as the second argument
	/// of every damage RPC.
	/// </summary>
	public int shooterID;
	public GameObject hitm;
	/// <summary>
	/// Game time before which Checker will not swing. It starts at 0, so the first call with
	/// Time.time above 0 fires.
	/// </summary>
	private float nextFireTime;
	/// <summary>
	/// Seconds between swings; Checker adds it to the current time after each swing.
	/// </summary>
	public float fireRate;

	/// <summary>
	/// These are only defaults: Unity overwrites serialized public fields with values saved in the
	/// scene or prefab after construction.
	/// </summary>
	public FreddyApply()
	{
		damage = 50;
		shooterID = 1;
		fireRate = 1f;
	}

	/// <summary>
	/// Swings at most once per fireRate seconds. Example with fireRate 1 and nextFireTime 5: at 5.5
	/// it fires and sets 6.5, and at 6.0 it does nothing because 6.0 &lt;= 6.5.
	/// </summary>
	public virtual void Checker()
	{
		// When more than fireRate has passed since nextFireTime, it is pulled up to one frame
		// before now. With a positive deltaTime that still leaves it below Time.time, so the test
		// below fires on this call.
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (!(Time.time <= nextFireTime))
		{
			FreddyFire();
			// Measured from the actual swing time, not from the old nextFireTime, so a late call
			// does not shorten the next gap.
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void FreddyFire()
	{
		// The object's local forward axis expressed in world space; the reach comes from the 3f
		// maxDistance passed to Raycast, not from this vector.
		Vector3 direction = base.gameObject.transform.TransformDirection(new Vector3(0f, 0f, 2f));
		RaycastHit hit = default(RaycastHit);
		// shooterID is fixed for the whole call, so at most one of the three raycast branches
		// runs. A miss skips all tag checks.
		if (shooterID == 1 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			if (hit.transform.tag == "Player")
			{
				// Every object with a listed tag must carry a PhotonView, since a null pv throws
				// here. AllBuffered runs the RPC on every client, this one included, and keeps it
				// for clients that join later.
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Chica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// The Bonnie variants test the collider's own tag. The other checks use hit.transform,
			// which for a collider under a Rigidbody is the Rigidbody's object.
			if (hit.collider.tag == "Bonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Foxy")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// OMangle shares the Mangle damage RPC, just as WFox below shares Foxy's and TChica
			// and WChica share Chica's.
			if (hit.transform.tag == "OMangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WFox")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// In this branch SFreddy is the only tag sent to ApplyFreddyDamage.
			if (hit.transform.tag == "SFreddy")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// This set leaves out the plain Chica, Bonnie and Foxy tags, and it adds Player2.
		if (shooterID == 6 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			if (hit.transform.tag == "Player")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// Player2 goes through the same ApplyDamage RPC as Player.
			if (hit.transform.tag == "Player2")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// This set adds GFreddy, and it leaves out Foxy and WFox.
		if (shooterID == 17 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			// Local value that hides the damage field for this branch. Unity's int Range excludes
			// the maximum, so every hit here sends 70 to 129.
			int damage = UnityEngine.Random.Range(70, 130);
			if (hit.transform.tag == "Player")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// GFreddy is sent to ApplyFreddyDamage.
			if (hit.transform.tag == "GFreddy")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Player2")
			{
				PhotonView pv = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// Rewinding first restarts the clip from its beginning even if the previous swing is still
		// playing.
		weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
		weaponAnim.GetComponent<Animation>().Play("HitAnim");
		// Each shooterID has its own clip on other clients: 6 plays tfreddyswing, 1 plays
		// freddyswing and 17 plays sfreddyswing. Others excludes this client, which already played
		// HitAnim, and the call is not buffered, so later joiners do not replay old swings.
		if (shooterID == 6)
		{
			photonView.RPC("playNetworkAnim2", PhotonTargets.Others);
		}
		if (shooterID == 1)
		{
			photonView.RPC("playNetworkAnim", PhotonTargets.Others);
		}
		if (shooterID == 17)
		{
			photonView.RPC("playNetworkAnim3", PhotonTargets.Others);
		}
	}

	/// <summary>
	/// Photon finds RPC targets by method name, so renaming any of these three methods breaks the
	/// calls made by name in FreddyFire.
	/// </summary>
	[RPC]
	public virtual void playNetworkAnim()
	{
		netAnim.GetComponent<Animation>().Play("freddyswing");
	}

	[RPC]
	public virtual void playNetworkAnim2()
	{
		netAnim.GetComponent<Animation>().Play("tfreddyswing");
	}

	[RPC]
	public virtual void playNetworkAnim3()
	{
		netAnim.GetComponent<Animation>().Play("sfreddyswing");
	}

	/// <summary>
	/// Shows hitm, then hides it after 0.2 seconds. FreddyFire starts one coroutine for each
	/// matched tag.
	/// </summary>
	public virtual IEnumerator hitmarker()
	{
		hitm.active = true;
		// WaitForSeconds uses scaled time, so a Time.timeScale of 0 keeps the marker visible until
		// time resumes.
		yield return new WaitForSeconds(0.2f);
		hitm.active = false;
	}
}
