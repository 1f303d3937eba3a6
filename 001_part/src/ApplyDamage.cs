/*
 * Fires a rate-limited hitscan from this object's position along its local forward axis. When the
 * ray strikes an object whose tag is on a fixed list, it sends a buffered damage RPC through that
 * object's PhotonView and briefly shows a hit marker. Checker is the method to call repeatedly: it
 * gates Fire through nextFireTime, and Fire plays the sound, the animation and the spawned effect
 * on every shot, hit or miss. TurnUPFR and TurnOffBoost shift fireRate, which changes the spacing
 * that Checker enforces.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ApplyDamage : global::Photon.MonoBehaviour
{
    public int damage;

    public RaycastHit hit;
    /// <summary>
    /// Sent unchanged as the second RPC argument, after damage, on every damage call.
    /// </summary>
    public int shooterID=4;
    public GameObject hitm;
    public float fireRate = (float)0.6;
    /// <summary>
    /// Earliest Time.time after which Checker fires again; it starts at 0, so the first call always
    /// takes the reset branch.
    /// </summary>
    private float nextFireTime;

    /// <summary>
    /// Fires at most once per fireRate seconds. With fireRate 0.6, nextFireTime 0 and Time.time 10:
    /// 9.4 &gt; 0, so nextFireTime becomes 10 minus the frame time, the second test passes, Fire
    /// runs and nextFireTime becomes 10.6. A call at 10.3 does nothing, and a call at 10.7 fires.
    /// </summary>
    public virtual void Checker()
    {
        // A nextFireTime more than fireRate behind is moved to just before now so that this call
        // fires; if Time.deltaTime is 0 it lands exactly on Time.time and no shot happens on this
        // call.
        if (!(Time.time - fireRate <= nextFireTime))
        {
            nextFireTime = Time.time - Time.deltaTime;
        }
        if (!(Time.time <= nextFireTime))
        {
            Fire();
            nextFireTime = Time.time + fireRate;
        }
    }

    public virtual void Fire()
    {
        // Only the direction of this vector matters; the cast's range is the maxDistance of 4
        // below.
        var fwd = this.gameObject.transform.TransformDirection(new Vector3(0, 0, 3));
        var hit = default(RaycastHit);
        // On a miss no tag check runs, but the effects after this block still play.
        if (Physics.Raycast(base.transform.position, fwd, out hit, 4))
        {
            // Each tag is tested separately, but an object has only one tag, so at most one branch
            // runs per shot; several tags send the same RPC name. The PhotonView is taken from the
            // collider's GameObject, so that object must carry one.
            if (hit.transform.tag == "Freddy")
            {
               
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                // AllBuffered delivers the call to every client, including this one, and keeps it
                // buffered for clients that join later.
                _viewBase.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "Chica")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "Bonnie")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "Foxy")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "TFreddy")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "TChica")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "TBonnie")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "WChica")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "WBonnie")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "Mangle")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "OMangle")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "Marionette")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "BB")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            
            if (hit.transform.tag == "GFreddy")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "GFreddy2")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "SFreddy")
            {

                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            
        }
        // A missing AudioSource makes this test false, so the sound is skipped rather than
        // failing.
        if (this.GetComponent(typeof(AudioSource)))
        {
            this.GetComponent<AudioSource>().clip = this.soundFire;
            this.GetComponent<AudioSource>().Play();
        }
        // Rewinding first restarts "shot" from its beginning even if the previous shot is still
        // playing.
        this.weaponAnim.GetComponent<Animation>().Rewind("shot");
        this.weaponAnim.GetComponent<Animation>().Play("shot");
        // Spawns part at the barrel end's position and rotation on every shot; nothing here
        // destroys it.
        UnityEngine.Object.Instantiate(this.part, this.barrelend.position, this.barrelend.rotation);
    }

    /// <summary>
    /// Shows hitm for 0.1 seconds through the legacy active flag; hitm must be set before any
    /// tagged hit.
    /// </summary>
    public virtual System.Collections.IEnumerator hitmarker()
    {
        this.hitm.active = true;
        yield return new WaitForSeconds((float)0.1);
        this.hitm.active = false;   
    }

    public GameObject weaponAnim;

    public AudioClip soundFire;

    public GameObject part;

    public Transform barrelend;

    public string playerName;

    /// <summary>
    /// Subtracts 0.3 with no clamping, so 0.6 becomes 0.3; each call needs one matching
    /// TurnOffBoost to return to the starting value.
    /// </summary>
    public virtual void TurnUPFR()
    {
        fireRate -= (float)0.3;
    }

    public virtual void TurnOffBoost()
    {
        fireRate += (float)0.3;
    }

    /// <summary>
    /// damage gets its default of 50 here instead of from a field initializer.
    /// </summary>
    public ApplyDamage()
    {
        this.damage = (int)50f;
    }
}
