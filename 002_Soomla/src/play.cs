using UnityEngine;

public class play : Photon.MonoBehaviour {

	public AudioClip clip;

	/// <summary>
	/// The owner's copy sends the RPC to all clients, including this one, so the clip plays once
	/// everywhere when this object starts.
	/// </summary>
	void Start () {
		if (photonView.isMine)
			photonView.RPC ("PlaySound", PhotonTargets.All);
		
	}
	
	
	/// <summary>
	/// PUN can only invoke this by name because of the RPC attribute. It needs an AudioSource on
	/// this object.
	/// </summary>
	[RPC]
	void PlaySound()
	{
		GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
