/*
 * Shows a Spawn button until the local player is network-instantiated at a random spawn point. The
 * scene camera and listener stay on only while no player exists. A respawnplease RPC clears the
 * flag, so the button and scene camera return. When a player disconnects, that player's buffered
 * RPCs and network-instantiated objects are removed.
 */
using UnityEngine;

[AddComponentMenu("Network/Spawn Manager")]
[RequireComponent(typeof(NetworkView))]
[System.Serializable]
public class SpawnScript : MonoBehaviour
{

	public Transform[] Spawns;
	public GameObject playerPrefab;
	
	private bool isConnected;
	public Camera cam;
	public AudioListener listener;
	
	//Condition variables
	private bool playerInstantiated;

	public SpawnScript() {
	}

	public virtual void  Start (){
		
		cam.enabled = false;
		listener.enabled = false;
	}
	
	public virtual void  OnGUI (){
		if(!playerInstantiated)
		{
			cam.enabled = true;
			listener.enabled = true;
			// Subtracting half the button's 200 by 75 size from the screen midpoint centers it,
			// for example at x 860 on a 1920-wide screen.
			if(GUI.Button(new Rect(Screen.width/2 -100, Screen.height/2 -37.5f, 200, 75), "Spawn"))
				Spawn();
		}
		else
		{
			cam.enabled = false;
			listener.enabled = false;
		}
	}
	
	
	public virtual void  Spawn (){
		//Randomly select spawn point
		int spawnInt = Random.Range( 0, Spawns.Length);
		
		//Instantiate player
		Object playerObject = Network.Instantiate(playerPrefab, Spawns[spawnInt].position, Spawns[spawnInt].rotation, 0);
		playerObject.name = "Survivor";
		Debug.Log("Player Instantiated at Spawn: " + spawnInt);
		
		//Alter spawn condition
		playerInstantiated = true;
	}
	
	// Respawn asks for this once the dead player is gone, so the Spawn button shows again.
	[RPC]
	public virtual void  respawnplease (){
		playerInstantiated = false;
	}
	
	public virtual void  OnPlayerDisconnected ( NetworkPlayer player  ){
		Debug.Log("Clean up after player " + player);
		Network.RemoveRPCs(player);
		Network.DestroyPlayerObjects(player);
	}
	
	public virtual void  Main (){
		DontDestroyOnLoad(gameObject);
	}
}
