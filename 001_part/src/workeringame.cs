/*
 * On scene load, spawns the player prefab over Photon, or returns to scene 0 if not connected. Its
 * button leaves the room, and leaving or disconnecting reloads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class workeringame : MonoBehaviour {
	
	public Transform playerPrefab;
	
	void Awake () {
		if (!PhotonNetwork.connected)
		{
			Application.LoadLevel(0);
			return;
		}
		
		// PhotonNetwork.Instantiate takes a prefab name, so the prefab must be loadable by that
		// name.
		PhotonNetwork.Instantiate(playerPrefab.name, transform.position, Quaternion.identity, 0);
	}
	
	void OnGUI () {
		if (GUILayout.Button("Return to Lobby")) {
			PhotonNetwork.LeaveRoom();
		}		
	}
	
	void OnLeftRoom () {
		Application.LoadLevel(0);
	}
	
	void OnDisconnectedFromPhoton () {
		Application.LoadLevel(0);
	}
	
	void Update () {
	}
}
