/*
 * Performs a rate-limited short melee swing for a Chica-type character in a Photon multiplayer
 * match. Checker lets a swing through at most once per fireRate seconds. ChicaFire casts a ray
 * ahead of the object and maps the tag of whatever it hits to a damage RPC on that object's
 * PhotonView, then briefly shows a hit marker. Which tags count as targets depends on shooterID (2
 * or 8) and on whether this object is tagged "WChica". After the hit test, the swing sound and the
 * local weapon animation play, and an RPC tells the other clients to play the matching swing on
 * netAnim. nextFireTime is the only state kept between calls.
 */
using UnityEngine;
using System.Collections;

public class ChicaApply : Photon.MonoBehaviour {
    
    /// <summary>
    /// Sent unchanged as the first argument of every damage RPC; the receiving object applies it.
    /// </summary>
    public int  damage  =  50 ;
    
    public RaycastHit  hit  ;
    
    /// <summary>
    /// Chooses which target list ChicaFire checks (2 or 8) and which remote animation it sends. It
    /// is also passed as the second RPC argument, so the receiver knows the attacker type.
    /// </summary>
    public int  shooterID  ;
    
    /// <summary>
    /// Needs an Animation component with a "HitAnim" clip, which is played locally on every swing.
    /// </summary>
    public GameObject  weaponAnim  ;
    /// <summary>
    /// Holds the Animation that the other clients play through the playNetworkAnim RPCs.
    /// </summary>
    public GameObject  netAnim  ;
    public AudioClip  soundFire  ;
    
    /// <summary>
    /// Hit marker object that hitmarker shows for 0.2 seconds.
    /// </summary>
    public GameObject hitm;
    
    /// <summary>
    /// Minimum number of seconds between two swings started through Checker.
    /// </summary>
    public float  fireRate  =  0.9f;
    
    
    /// <summary>
    /// Earliest Time.time at which Checker allows the next swing; only Checker writes it.
    /// </summary>
    private float nextFireTime = 0f;
    
    
    /// <summary>
    /// Gate in front of ChicaFire. If the last cooldown ended more than fireRate ago, nextFireTime
    /// is first pulled up to one frame before now, so the test below passes.
    /// </summary>
    public virtual void Checker (){
		// Example with fireRate 0.9 and nextFireTime 0, called at Time.time 5: 4.1 > 0, so
		// nextFireTime becomes about 4.98, the swing runs and nextFireTime becomes 5.9. A call at
		// 5.5 then does nothing; a call at 6.0 swings again.
		if (!(Time.time - fireRate <= nextFireTime)) {
			nextFireTime = Time.time - Time.deltaTime;
			
		}
		
		// Strict comparison, so a call at exactly nextFireTime does not swing.
		if (Time.time > nextFireTime) {
			ChicaFire ();
			// The cooldown is counted from the moment this swing starts.
			nextFireTime = Time.time + fireRate;
		}
	}
    
    
    public virtual void ChicaFire (){
        // Local +Z axis of this object in world space; the ray starts at this object's own
        // position.
        Vector3  forward  =  gameObject.transform.TransformDirection(new Vector3 (0 ,  0 , 2));
        RaycastHit  hit  =  new RaycastHit();
        Vector3  curPos  =  transform.position;
        Vector3  newPos  =  hit.point;
        Quaternion  zerorot  =  Quaternion.FromToRotation(Vector3.up, hit.normal);
        
        // Each branch reaches 3 units.
        if (shooterID == 2) {
        //fpsai
        if (Physics.Raycast(transform.position, forward, out hit, 3)) {
	        // These are separate ifs, but the tags differ, so at most one matches per hit. Each
	        // match sends its RPC with AllBuffered: every client, including this one, runs it, and
	        // Photon keeps it for players who join later. The PhotonView is read from the
	        // collider's own GameObject, so that object must carry one.
	        if (hit.transform.tag ==  "Player") {
		        PhotonView  pv  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Freddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        // Unlike its neighbours, this check reads the tag from the collider's GameObject.
	        // hit.transform is the rigidbody's transform when the collider belongs to one, so on
	        // compound objects the two tags can differ.
	        if (hit.collider.tag ==  "Bonnie") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBonnieDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Foxy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Mangle") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyMangleDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "BB") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyBBDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "Marionette") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyMarionetteDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        // GFreddy2 is handled by the same ApplyFreddyDamage RPC as Freddy.
	        if (hit.transform.tag ==  "GFreddy2") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
        }
        }
        
        // The shooterID 8 list uses Player2 instead of Player. It adds variant tags (OMangle,
        // TBonnie, WBonnie, WFox, TFreddy, SFreddy), each routed to the base character's RPC; for
        // example, WFox goes to ApplyFoxyDamage.
        if (shooterID == 8) {
	        //trashchica
	        if (Physics.Raycast(transform.position, forward, out hit, 3)) {
	        if (hit.transform.tag ==  "Player2") {
		        PhotonView  pv  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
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
	        // As with Bonnie above, both Bonnie variants are matched on the collider's tag, not on
	        // hit.transform.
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
	        if (hit.transform.tag ==  "WFox") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "TFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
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
	        if (hit.transform.tag ==  "SFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
        }
        }
        
        // This branch is chosen by this object's tag, not by shooterID, so it runs in addition to
        // any shooterID branch. A WChica with shooterID 8 would cast twice and send two damage
        // RPCs for one hit. Its target list is the same as the shooterID 8 list.
        if (gameObject.tag ==  "WChica") {
	        //withered
	        if (Physics.Raycast(transform.position, forward, out hit, 3)) {
	        if (hit.transform.tag ==  "Player2") {
		        PhotonView  pv  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        pv.photonView.RPC("ApplyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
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
	        if (hit.transform.tag ==  "WFox") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFoxyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
	        if (hit.transform.tag ==  "TFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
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
	        if (hit.transform.tag ==  "SFreddy") {
		        PhotonView  p  =  (PhotonView) hit.collider.gameObject.GetComponent(typeof(PhotonView));
		        p.photonView.RPC("ApplyFreddyDamage", PhotonTargets.AllBuffered, damage  ,  shooterID  );
		        StartCoroutine (hitmarker());
	        }
        }
        }
        
        
        // The swing sound plays on every call, hit or miss. It is skipped when no AudioSource is
        // attached.
        if (GetComponent("AudioSource")) {
            GetComponent<AudioSource>().clip = soundFire;
            GetComponent<AudioSource>().Play();
        }
        
	    // Rewinding first restarts "HitAnim" from its start, even if the previous swing's clip is
	    // still running.
	    weaponAnim.GetComponent<Animation>().Rewind("HitAnim");
        weaponAnim.GetComponent<Animation>().Play("HitAnim");
        
        // Others leaves out this client, which already played weaponAnim. Each condition picks a
        // different clip. If none of the three holds, no remote animation is sent; a WChica with
        // shooterID 2 or 8 sends two.
        if (shooterID == 8) {
        photonView.RPC("playNetworkAnim2", PhotonTargets.Others);
        }
        if (shooterID == 2) {
        photonView.RPC("playNetworkAnim", PhotonTargets.Others);
        }
        if (gameObject.tag == "WChica"){
        photonView.RPC("playNetworkAnim3", PhotonTargets.Others);
        }
    }
    
    
    /// <summary>
    /// Runs on the remote clients and plays the "chicaswing" clip on netAnim.
    /// </summary>
    [RPC]
    public virtual void playNetworkAnim (){
        netAnim.GetComponent<Animation>().Play("chicaswing");
    }
    
    /// <summary>
    /// Remote swing clip used for shooterID 8.
    /// </summary>
    [RPC]
    public virtual void playNetworkAnim2 (){
        netAnim.GetComponent<Animation>().Play("tchicaswing");
    }
    
    /// <summary>
    /// Remote clip used when this object is tagged "WChica".
    /// </summary>
    [RPC]
    public virtual void playNetworkAnim3 (){
        netAnim.GetComponent<Animation>().Play("wchicahit");
    }
    
    /// <summary>
    /// Shows hitm for 0.2 seconds. Overlapping runs each hide it at their own end: hits at 0 and
    /// 0.15 seconds hide the marker at 0.2 and again at 0.35, so it is visible only until 0.2.
    /// </summary>
    public virtual IEnumerator hitmarker (){
    hitm.active = true;
    yield return new WaitForSeconds (0.2f);
    hitm.active = false;
    }
}
