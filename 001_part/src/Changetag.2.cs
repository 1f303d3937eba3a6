/*
 * Each frame, retags this object "Player" when the local client owns its PhotonView, and "Enemy"
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class Changetag : Photon.MonoBehaviour
{
	public Changetag() : base()
	{
	}

	public virtual void Update()
	{
		if (photonView.isMine)
		{
			gameObject.tag = "Player";
		}
		else
		{
			transform.gameObject.tag = "Enemy";
		}
	}
}
