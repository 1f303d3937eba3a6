/*
 * Performs a rate-limited melee swing for a Fox-type character in a Photon match, following the
 * same pattern as ChicaApply. Checker allows at most one FoxyFire per fireRate. FoxyFire casts a
 * short ray ahead; a hit on a recognised tag sends that tag's damage RPC to the target's
 * PhotonView and flashes the hit marker. shooterID 3 and 12 each select their own target list. The
 * swing sound, the local "HitAnim" and a remote swing animation follow every call, whether or not
 * anything was hit. Playlaugh is a separate one-shot sound.
 */
using UnityEngine;
using System.Collections;

public class FoxApply : Photon.MonoBehaviour {
    
    /// <summary>
    /// Passed unchanged as the first argument of each damage RPC.
    /// </summary>
    public int  damage  =  50 ;
    
    public RaycastHit  hit  ;
    
    /// <summary>
    /// Selects the target list (3 or 12). Any value other than 12 also selects the "foxswing"
    /// remote animation.
    /// </summary>
    public int  shooterID  ;
    
    public GameObject  weaponAnim  ;
    public GameObject  netAnim  ;
    public AudioClip  soundFire  ;
    /// <summary>
    /// Clip used only by Playlaugh.
    /// </summary>
    public AudioClip  laugh  ;
    
    public GameObject hitm;
    
    /// <summary>
    /// Seconds of cooldown between swings allowed by Checker.
    /// </summary>
    public float  fireRate  =  0.5f ;
    private float nextFireTime = 0f;
    
    
    public virtual void Checker (){
		// Same gate as ChicaApply.Checker. A swing at Time.time 10 sets nextFireTime to 10.5. A
		// call at 10.3 does nothing; a call at 10.6 swings, and a call at 12 first pulls the stale
		// value up to one frame ago.
		if (!(Time.time - fireRate <= nextFireTime)) {
			nextFireTime = Time.time - Time.deltaTime;
			
		}
		
		if (Time.time > nextFireTime) {
			FoxyFire ();
			nextFireTime = Time.time + fireRate;
		}
	}
    
    
    public virtual void FoxyFire (){
        // Local +Z axis in world space, used as the ray direction from this object's position.
        Vector3  forward  =  gameObject.transform.TransformDirection(new Vector3 (0 ,  0 , 2));
        RaycastHit  hit  =  new RaycastHit();
        Vector3  curPos  =  transform.position;
        Vector3  newPos  =  hit.point;
        Quaternion  zerorot  =  Quaternion.FromToRotation(Vector3.up, hit.normal);
        
        if (shooterID == 3) {
	        //foxyslash
	        if (Physics.Raycast(transform.position, forward, out hit, 3)) {
	        // At most one tag can match. AllBuffered runs the RPC on every client and replays it
	        // to players who join later. The collider's GameObject must hold the PhotonView.
	        if (hit.transform.tag ==  "Player") {
		        PhotonView  pv  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Chica") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        // The tag is read from the collider here, while the other checks read hit.transform,
	        // which is the rigidbody's object when one exists.
	        if (hit.collider.tag ==  "Bonnie") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Freddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "GFreddy2") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        }
        }
        
        // Both TChica and WChica go to ApplyChicaDamage. Player2 replaces Player, and the variant
        // Freddy, Bonnie and Mangle tags go to their base character's RPC.
        if (shooterID == 12) {
	        //witherfoxslash
			if (Physics.Raycast(transform.position, forward, out hit, 3)) {
	        if (hit.transform.tag ==  "TChica") {
		        PhotonView  pv  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        pv.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "WChica") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyChicaDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        // Both Bonnie variants are matched on the collider's tag.
	        if (hit.collider.tag ==  "TBonnie") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.collider.tag ==  "WBonnie") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "TFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Mangle") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "OMangle") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Marionette") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "BB") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "GFreddy2") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Player2") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "SFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        }
        }
        
        // The swing sound plays on every call, hit or miss, and only when an AudioSource is
        // attached.
        if (GetComponent("AudioSource")) {
            ((AudioSource) GetComponent(typeof(AudioSource))).clip = soundFire;
            ((AudioSource) GetComponent(typeof(AudioSource))).Play();
        }
        // Rewinding first restarts the clip from the start, even mid-animation.
        weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
        weaponAnim.GetComponent<Animation>().Play("HitAnim");
        
        // Only shooterID 12 sends "wfoxswing"; every other id, including 3, sends "foxswing" to
        // the other clients.
        if (shooterID == 12) {
        photonView.RPC("playNetworkAnim2", PhotonTargets.Others);
        }
        else {
        photonView.RPC("playNetworkAnim", PhotonTargets.Others);
        }
    }
    
    
    /// <summary>
    /// Runs on the remote clients and plays the default fox swing on netAnim.
    /// </summary>
    [RPC]
    public virtual void playNetworkAnim (){
        netAnim.GetComponent<Animation>().Play("foxswing");
    }
    
    [RPC]
    public virtual void playNetworkAnim2 (){
        netAnim.GetComponent<Animation>().Play("wfoxswing");
    }
    
    /// <summary>
    /// Shows hitm for 0.2 seconds. An earlier overlapping run can hide it before a later hit's 0.2
    /// seconds are up.
    /// </summary>
    public virtual IEnumerator hitmarker (){
    hitm.active = true;
    yield return new WaitForSeconds (0.2f);
    hitm.active = false;
    }
    
    /// <summary>
    /// PlayOneShot plays laugh over whatever the AudioSource is playing without replacing its clip.
    /// An AudioSource must be attached, because this method does not check for one.
    /// </summary>
    public virtual void  Playlaugh (){
        ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(laugh);
    }
}
