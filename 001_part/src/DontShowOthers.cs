/*
 * Deactivates copies owned by other clients. Once an object is inactive, Unity stops calling its
 * Update, so it stays hidden.
 */
using UnityEngine;

[System.Serializable]
public class DontShowOthers : Photon.MonoBehaviour
{
	public DontShowOthers() {
	}

	public virtual void  Update (){
		if(photonView.isMine)
			gameObject.SetActive(true);
		if(!photonView.isMine)
			gameObject.SetActive(false);
	}
}
