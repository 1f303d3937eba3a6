/*
 * A Photon behaviour whose Update has no body, so it leaves the object as it is.
 */
using UnityEngine;

[System.Serializable]
public class DontShowMyself : Photon.MonoBehaviour
{
	public DontShowMyself() {
	}

	public virtual void  Update (){
	}
}
