/*
 * When the owning client's copy of a Player-tagged object starts, it shows NetworkManager's
 * standby camera and sets that manager's respawnTimer to 3 seconds.
 */
using UnityEngine;

public class PRespawn : MonoBehaviour {


	void Start(){
	if (GetComponent<PhotonView> ().isMine) {
			if(gameObject.tag == "Player" )
			{
				NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
				nm.standbyCamera.SetActive (true);
				nm.respawnTimer = 3.0f;
			}
		}
	}



}
