/*
 * Five parameterless methods each remove this object from every client with PhotonNetwork.Destroy.
 * They differ only in name, so a caller can bind whichever one it needs.
 */
using System;
using UnityEngine;

[Serializable]
public class Delete : Photon.MonoBehaviour
{
	public Delete() : base()
	{
	}

	public virtual void deletedis()
	{
		PhotonNetwork.Destroy(gameObject);
	}

	public virtual void chicadeletedis()
	{
		PhotonNetwork.Destroy(gameObject);
	}

	public virtual void bonniedeletedis()
	{
		PhotonNetwork.Destroy(gameObject);
	}

	public virtual void foxydeletedis()
	{
		PhotonNetwork.Destroy(gameObject);
	}

	public virtual void playerdeletedis()
	{
		PhotonNetwork.Destroy(gameObject);
	}
}
