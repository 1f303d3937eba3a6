using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Photon;

[Serializable]
public class FreddyApply : Photon.MonoBehaviour
{
	public GameObject weaponAnim;
	public GameObject netAnim;
	public int damage;
	public RaycastHit hit;
	public int shooterID;
	public GameObject hitm;
	private float nextFireTime;
	public float fireRate;

	/// <summary>
	/// Defaults are 50 damage, attacker type 1 and a one-second cooldown. These are field initial
	/// values, so the Inspector can override them.
	/// </summary>
	public FreddyApply()
	{
		damage = 50;
		shooterID = 1;
		fireRate = 1f;
	}

	public virtual void Checker()
	{
		// A shot is due once Time.time passes nextFireTime. If more than fireRate seconds have
		// gone by since then, nextFireTime is pulled up to one frame ago, and the check below
		// fires on this call.
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (!(Time.time <= nextFireTime))
		{
			FreddyFire();
			// This locks out further shots for fireRate seconds. With fireRate 1 and a shot at
			// t=10.0, the next shot can come no earlier than the first call after t=11.0.
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void FreddyFire()
	{
		// Raycast normalizes the direction, so the 2-unit length of this vector does not set the
		// reach; the 3f max distance in each Raycast call does.
		Vector3 direction = base.gameObject.transform.TransformDirection(new Vector3(0f, 0f, 2f));
		RaycastHit hit = default(RaycastHit);
		// Only shooterID 1, 6 and 17 cast a ray. Any other value skips the hit test, still plays
		// the local swing, and sends no network swing.
		if (shooterID == 1 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			// Each tag gets its own if rather than an else-if, but a hit has one tag, so at most
			// one RPC is sent per swing. The exception is a mixed check: some tags are read from
			// hit.collider and some from hit.transform, which can be different objects when the
			// collider sits on a child of a rigidbody.
			if (hit.transform.tag == "Player")
			{
				// The PhotonView must be on the same GameObject as the collider that was hit.
				// GetComponent returns null otherwise, and the RPC call then throws.
				PhotonView photonView = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				// AllBuffered keeps the call in the room buffer, so players who join later replay
				// this damage too. The receiver gets the attacker type through shooterID.
				photonView.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Chica")
			{
				PhotonView photonView2 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView2.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			// Bonnie tags are read from the collider's own GameObject, not from hit.transform.
			if (hit.collider.tag == "Bonnie")
			{
				PhotonView photonView3 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView3.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Foxy")
			{
				PhotonView photonView4 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView4.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView photonView5 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView5.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView photonView6 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView6.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WFox")
			{
				PhotonView photonView7 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView7.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView photonView8 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView8.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView photonView9 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView9.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView photonView10 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView10.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView photonView11 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView11.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView photonView12 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView12.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView photonView13 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView13.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "SFreddy")
			{
				PhotonView photonView14 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView14.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// Type 6 has its own target list: it includes Player2 and leaves out Chica, Bonnie, Foxy,
		// WFox and SFreddy.
		if (shooterID == 6 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			if (hit.transform.tag == "Player")
			{
				PhotonView photonView15 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView15.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView photonView16 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView16.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView photonView17 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView17.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView photonView18 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView18.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView photonView19 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView19.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView photonView20 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView20.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView photonView21 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView21.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView photonView22 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView22.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView photonView23 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView23.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Player2")
			{
				PhotonView photonView24 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView24.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// Type 17 can hit GFreddy, which the other types cannot.
		if (shooterID == 17 && Physics.Raycast(this.transform.position, direction, out hit, 3f))
		{
			// This local shadows the damage field, so only this branch deals random damage.
			// Random.Range with ints excludes the upper bound, which gives 70 to 129 inclusive.
			int damage = UnityEngine.Random.Range(70, 130);
			if (hit.transform.tag == "Player")
			{
				PhotonView photonView25 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView25.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "TChica")
			{
				PhotonView photonView26 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView26.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "GFreddy")
			{
				PhotonView photonView27 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView27.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "WChica")
			{
				PhotonView photonView28 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView28.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "TBonnie")
			{
				PhotonView photonView29 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView29.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.collider.tag == "WBonnie")
			{
				PhotonView photonView30 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView30.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Mangle")
			{
				PhotonView photonView31 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView31.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "OMangle")
			{
				PhotonView photonView32 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView32.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Marionette")
			{
				PhotonView photonView33 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView33.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "BB")
			{
				PhotonView photonView34 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView34.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
			if (hit.transform.tag == "Player2")
			{
				PhotonView photonView35 = (PhotonView)hit.collider.gameObject.GetComponent(typeof(PhotonView));
				photonView35.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage, shooterID);
				StartCoroutine(hitmarker());
			}
		}
		// Rewind first so that a swing already in progress restarts from its first frame instead
		// of continuing.
		weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
		weaponAnim.GetComponent<Animation>().Play("HitAnim");
		// Other clients play the swing on netAnim, because the local player already saw it on
		// weaponAnim. Each attacker type maps to its own RPC and clip.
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
	/// The string names in the RPC calls above must match these method names exactly.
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
	/// Shows the hit marker for 0.2 seconds. Hits that land less than 0.2s apart start overlapping
	/// coroutines, and the earliest one to finish hides the marker.
	/// </summary>
	public virtual IEnumerator hitmarker()
	{
		hitm.active = true;
		yield return new WaitForSeconds(0.2f);
		hitm.active = false;
	}
}
