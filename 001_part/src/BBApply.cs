/*
 * Rate-limits a short-range raycast in the same way as the other weapon: Checker spaces calls to
 * BBFire by fireRate, and BBFire casts along the local forward axis, sends a buffered damage RPC
 * to a tagged target's PhotonView and flashes a hit marker. On every swing, hit or miss, it plays
 * "HitAnim" locally and asks the other clients, through playNetworkAnim, to play "bbswing" on
 * their copy.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BBApply : global::Photon.MonoBehaviour
{
    /// <summary>
    /// There is no initializer and the constructor is empty, so damage is 0 unless it is set on the
    /// component.
    /// </summary>
    public int damage;

    public RaycastHit hit;
    public int shooterID = 9;
    public GameObject hitm;
    public float fireRate = (float)0.8;
    private float nextFireTime;

    /// <summary>
    /// With fireRate 0.8 and a swing at 5.0, nextFireTime becomes 5.8 and calls up to 5.8 do
    /// nothing.
    /// </summary>
    public virtual void Checker()
    {
        if (!(Time.time - fireRate <= nextFireTime))
        {
            nextFireTime = Time.time - Time.deltaTime;
        }
        if (!(Time.time <= nextFireTime))
        {
            BBFire();
            nextFireTime = Time.time + fireRate;
        }
    }

    public virtual void BBFire()
    {
        var fwd = this.gameObject.transform.TransformDirection(new Vector3(0, 0, 2));
        var hit = default(RaycastHit);
        // The range is 3 units from this object's origin; a miss skips only the RPCs, not the
        // animations below.
        if (Physics.Raycast(base.transform.position, fwd, out hit, 3))
        {
            // Only one branch can match an object's tag. This branch sends the plain "ApplyDamage"
            // RPC, and the others use RPC names that several tags share.
            if (hit.transform.tag == "Player2")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "TChica")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "WChica")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
                StartCoroutine(hitmarker());
            }
            // This branch and the next read the collider's tag, while the others read
            // hit.transform's tag, which belongs to the attached Rigidbody's object when there is
            // one; the two differ when the collider sits on a child.
            if (hit.collider.tag == "TBonnie")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.collider.tag == "WBonnie")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, new object[] { damage , shooterID});
                StartCoroutine(hitmarker());
            }
            if (hit.transform.tag == "WFox")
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
            if (hit.transform.tag == "Marionette")
            {
                var _viewBase = hit.collider.gameObject.GetComponent(typeof(PhotonView)) as global::PhotonView;
                _viewBase.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, new object[] { damage, shooterID });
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
        // Rewinding before Play restarts the swing even if the previous one is still running.
        this.weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
        this.weaponAnim.GetComponent<Animation>().Play("HitAnim");
        // Others leaves out this client, which has already played its local animation. The call is
        // not buffered, so late joiners never see past swings, and this object needs its own
        // PhotonView.
        this.photonView.RPC("playNetworkAnim", PhotonTargets.Others, new object[0]);
    }

   
    public GameObject weaponAnim;

    public GameObject netAnim;

    /// <summary>
    /// Marked as an RPC so that Photon can invoke it by name from the call in BBFire.
    /// </summary>
    [UnityEngine.RPC]
    public virtual void playNetworkAnim()
    {
        this.netAnim.GetComponent<Animation>().Play("bbswing");
    }

    /// <summary>
    /// The hit marker stays on for 0.2 seconds, twice the 0.1 used by ApplyDamage.
    /// </summary>
    public virtual System.Collections.IEnumerator hitmarker()
    {
        this.hitm.active = true;
        yield return new WaitForSeconds((float)0.2);
        this.hitm.active = false;
    }

    public BBApply()
    {
    }
}
