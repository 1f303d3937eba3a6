/*
 * Multiplayer() loads the scene named "multiplayer", replacing the current one.
 */
using UnityEngine;

public class MultiplayerManager : MonoBehaviour {
	

	public void Multiplayer(){
		Application.LoadLevel ("multiplayer");
	}
}
