/*
 * When the owning client's copy of a Freddy-tagged object starts, it turns on NetworkManager's
 * standby camera and sets that manager's GoldenFreddyTimer to 2 seconds.
 */
using UnityEngine;

public class GFRespawn : MonoBehaviour {


	void Start(){
	if (GetComponent<PhotonView> ().isMine) {
			if(gameObject.tag == "Freddy" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.GoldenFreddyTimer = 2.0f;
			}
		}
	}



}
