/*
 * Turns the camera on only in the copy this client owns, so each client renders through its own
 * player's view.
 */
using UnityEngine;

[AddComponentMenu("Network/Disable Cam")]
[RequireComponent(typeof(NetworkView))]
[RequireComponent(typeof(Camera))]
[System.Serializable]
public class DisableCam : MonoBehaviour
{
	
	public DisableCam() {
	}

	public virtual void  Start (){
		// This runs once at Start, so a later change of ownership does not toggle the camera.
		if(GetComponent<NetworkView>().isMine)
			GetComponent<Camera>().enabled = true;
		if(!GetComponent<NetworkView>().isMine)
			GetComponent<Camera>().enabled = false;
	}
	
	public virtual void  Main (){
	}
}
