/*
 * Starts a respawn countdown for whichever character this object is, as soon as it starts. Only
 * the client that owns the PhotonView acts. It matches the object's tag against a fixed list and
 * sets the matching 3-second timer on the scene's NetworkManager or NetworkManager2. Most branches
 * also switch on that manager's standby camera, and an object whose tag is not listed does
 * nothing.
 */
using UnityEngine;

public class TotalRespawn : MonoBehaviour {


	void Start () {

		Respawn ();
	}
	
	void Respawn()
	{
		// Remote copies skip everything, so each timer is set once, on the owner's client, not by
		// every client that holds a copy.
		if (GetComponent<PhotonView> ().isMine) {
			if(gameObject.tag == "Bonnie" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.BonnieTimer = 3.0f;
			}
			// This branch sets its timer without enabling the standby camera, as do the TFreddy,
			// TChica, WChica, WBonnie and Mangle branches.
			if(gameObject.tag == "TBonnie" )
			{
				// Each branch looks its manager up again with FindObjectOfType, which returns null
				// when none is loaded, so the manager type a tag uses must be present in the
				// scene.
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.ToyBonnieTimer= 3.0f;
			}
			
			
			
			if(gameObject.tag == "Freddy" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.FreddyTimer = 3.0f;
			}
			if(gameObject.tag == "TFreddy" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.ToyFreddyTimer= 3.0f;
			}
			
			
			if(gameObject.tag == "Chica" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.ChicaTimer = 3.0f;
			}
			if(gameObject.tag == "TChica" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.ToyChicaTimer = 3.0f;
			}
			
			
			
			if(gameObject.tag == "Foxy" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.FoxyTimer = 3.0f;
			}
			if(gameObject.tag == "WFox" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.WitherFoxyTimer = 3.0f;
			}
			
			
			
			if(gameObject.tag == "WChica" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.WitherChicaTimer = 3.0f;
			}
			
			
			if(gameObject.tag == "WBonnie" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.WitherBonnieTimer = 3.0f;
			}
						
			if(gameObject.tag == "BB" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.BBTimer = 3.0f;
			}
			
			
			
			
			
			if(gameObject.tag == "Mangle" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.MangleTimer = 3.0f;
			}
			
			
			if(gameObject.tag == "OMangle" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.OMangleTimer = 3.0f;
			}
			
			
			// Player uses NetworkManager's respawnTimer and Player2 uses NetworkManager2's, so the
			// two player tags count down on separate managers.
			if(gameObject.tag == "Player" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.respawnTimer = 3.0f;
			}
			
			if(gameObject.tag == "Player2" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.respawnTimer = 3.0f;
			}
			
			
			
			if(gameObject.tag == "Marionette" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.MarionetteTimer = 3.0f;
			}
			if(gameObject.tag == "GFreddy2" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.GoldenFreddyTimer = 3.0f;
			}
			// GFreddy sets GoldenFreddyTimer to 3 seconds, while GFRespawn sets the same field to
			// 2 seconds for Freddy-tagged objects.
			if(gameObject.tag == "GFreddy" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.GoldenFreddyTimer = 3.0f;
			}
			
			if(gameObject.tag == "SFreddy" )
			{
				NetworkManager2 nm2 = GameObject.FindObjectOfType<NetworkManager2> ();
				nm2.standbyCamera.SetActive (true);
				nm2.ShadowFreddyTimer = 3.0f;
			}
			
		}
		
		
	}
}
