/*
 * Sends a "respawnplease" RPC to all peers through the NetworkView on "spawnMGR", 4.5 seconds
 * after Awake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class respawn : MonoBehaviour
{
	private GameObject spawnmgr;
	
	public virtual void Awake ()
	{
		StartCoroutine (SendRespawn ());
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual IEnumerator SendRespawn ()
	{
		// This matches the death sequence's wait.
		yield return new WaitForSeconds (4.5f);
		NetworkView spawnmgr = GameObject.Find ("spawnMGR").GetComponent (typeof (NetworkView)) as NetworkView;
		spawnmgr.GetComponent<NetworkView>().RPC ("respawnplease", RPCMode.All);
	}
	
	public virtual void Main ()
	{
	}
}
