/*
 * Runs the multiplayer lobby through Photon: it connects, joins or creates a room, lets the user
 * pick one of six characters, and networks the chosen prefab into the scene. Each character slot
 * is guarded by a boolean that buffered RPCs set and clear in every client, so only one user at a
 * time can hold a slot. OnGUI moves through three screens as connection state changes: a connect
 * button, then the picker, then a chat list once a character is chosen. The Golden Freddy slot is
 * spawned only when the Soomla store balance for its item is above zero. Update handles timed
 * respawns by freeing a slot and spawning into it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetworkManager : MonoBehaviour
{

    public GameObject standbyCamera;

    /// <summary>
    /// Filled in Start from every SpawnSpot in the scene.
    /// </summary>
    SpawnSpot[] spawnSpots;

    public Texture Security;
    public Texture Freddy;
    public Texture Chica;
    public Texture Foxy;
    public Texture Bonnie;
    public Texture GF;

	public GUISkin _Skin;
	public GUIStyle style;
	


    public GameObject Freddyshoot;
    public GameObject Playershoot;
    public GameObject Bonnieshoot;
    public GameObject Chicashoot;
    public GameObject Foxyshoot;
    public GameObject GFshoot;

	bool connecting = false;
    /// <summary>
    /// Room-wide occupancy flags, one per character; each is set by its matching "Here" RPC and
    /// cleared by its "Left" RPC.
    /// </summary>
    bool thereisaFreddy = false;
    bool thereisaChica = false;
    bool thereisaBonnie = false;
    bool thereisaFoxy = false;
    bool thereisaGF = false;
    bool thereisaP = false;
    bool error = false;

    /// <summary>
    /// Holds at most maxChatMessages entries, oldest first; AddChatMessage_RPC enforces the cap.
    /// </summary>
    List<string> chatMessages;
    int maxChatMessages = 2;

    public AudioClip errorsound;

    /// <summary>
    /// Respawn countdowns in seconds; Update runs one only while it is above zero and respawns that
    /// character when it reaches zero.
    /// </summary>
    public float respawnTimer;
    public float FreddyTimer;
    public float BonnieTimer;
    public float ChicaTimer;
    public float FoxyTimer;
    public float GoldenFreddyTimer;

    void Start()
    {
        spawnSpots = GameObject.FindObjectsOfType<SpawnSpot>();
        // Loads the name saved by OnDestroy, so it carries over between sessions; "Awesome Dude"
        // is used when nothing is stored yet.
        PhotonNetwork.player.name = PlayerPrefs.GetString("Username", "Awesome Dude");

        
            chatMessages = new List<string>();
    }

    void OnDestroy()
    {
        PlayerPrefs.SetString("Username", PhotonNetwork.player.name);
    }

    public void AddChatMessage(string m)
	{
		// AllBuffered runs the RPC on every client and keeps it in the room, so players who join
		// later replay earlier chat lines too.
		GetComponent<PhotonView>().RPC("AddChatMessage_RPC", PhotonTargets.AllBuffered, m);
	}

	[RPC]
	void AddChatMessage_RPC(string m)
	{
		// With the cap at 2 and two lines stored, one removal leaves room for the new line; the
		// loop also trims further if the cap was lowered.
		while(chatMessages.Count >= maxChatMessages)
		{
			chatMessages.RemoveAt(0);
		}
		
		chatMessages.Add(m);
	}

    void Connect()
    {
        // The string serves as Photon's game version, so only clients passing the same string are
        // matched together. OnJoinedLobby continues the flow.
        PhotonNetwork.ConnectUsingSettings("MultiFPS v004");
    }

	
void OnGUI()
	
	{
		
		GUI.skin=_Skin;
 // The detailed connection state is drawn every frame on all screens.
 GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
		
        // Shows the centred OK button only while offline and not already connecting; the flexible
        // spaces push it to the middle.
        if (PhotonNetwork.connected == false && connecting == false)
            
            {
                GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();

                if (GUILayout.Button("OK"))
				
                {
					// Set before Connect so the button disappears at once; OnJoinedRoom clears it
					// again.
					connecting = true;
                    Connect();
                }

                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
				
		  } 
		
		
		// Connected with no join in progress: shows the character picker until a spawn succeeds,
		// then shows the chat list.
		if(PhotonNetwork.connected == true && connecting == false)
		
		{
			
			if (!hasPickedTeam) {

				GUI.Label (new Rect (Screen.width * 0.6f, Screen.height * 0f, Screen.width * 0.25f, Screen.height * 0.07f), "Username: ");
				
				
				
				// Whatever is typed becomes the Photon player name straight away and is used in
				// the spawn chat message.
				PhotonNetwork.player.name = GUI.TextField (new Rect (Screen.width * 0.75f, Screen.height * 0f, Screen.width * 0.25f, Screen.height * 0.07f), PhotonNetwork.player.name);

				// The five character buttons share one column, each a fifth of the screen high, at
				// y fractions 0.017, 0.212, 0.41, 0.605 and 0.8 (Bonnie, Freddy, Security, Chica,
				// Foxy from the top). The string argument names a GUIStyle in the current skin.
				if (GUI.Button (new Rect (Screen.width * 0.455f, Screen.height * 0.41f, Screen.width * 0.25f, Screen.height / 5f), Security,"_Skin")) 
				
				{
					SpawnMyPlayer();
				}
				
				
				if (GUI.Button(new Rect(Screen.width * 0.455f, Screen.height * 0.212f, Screen.width * 0.25f, Screen.height / 5f), Freddy,"asder")) {
					
					
					SpawnFreddy();
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.455f, Screen.height * 0.605f, Screen.width * 0.25f, Screen.height / 5f), Chica,"Chica")) 
				
				{
					
					SpawnChica();
					
				
					
				}
				if (GUI.Button (new Rect (Screen.width * 0.455f, Screen.height * 0.017f, Screen.width * 0.25f, Screen.height / 5f), Bonnie,"bonnie")) 
				
				{
					
					SpawnBunny();
					
				
					
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.455f, Screen.height * 0.8f, Screen.width * 0.25f, Screen.height / 5f), Foxy,"fox")) 
				
				{
					
					SpawnFox();
					
					}
				
				if (GUI.Button (new Rect (Screen.width * 0.9f, Screen.height * 0.9f, Screen.width * 0.25f, Screen.height / 5f), GF,string.Empty)) 
				
				{

					// The Golden Freddy button goes through the store purchase instead of spawning
					// directly.
					pay();
					
				}
				
			}
			else {


			// The flexible space comes first, so the chat lines sit at the bottom of the screen.
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			foreach(string m in chatMessages)
			{
				GUILayout.Label(m);
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();
				
			}
		}
		
		
		
			// The Leave button is drawn on every screen, including before a character is chosen.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.0001f, Screen.width * 0.1f, Screen.height * 0.05f), "Leave")) 
			
			{
				
				Leave();
				
			}

		// error is true only during the Error coroutine's three-second window.
		if(error)
			
			{
				
				GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.25f), "This character is already in use! Choose another character", style);
				
			}

}



	void OnJoinedLobby()
    {

        Debug.Log("OnJoinedLobby");
       
			// If no room can be joined, Photon calls OnPhotonRandomJoinFailed.
			PhotonNetwork.JoinRandomRoom(); 
			
		
		
    }

    void OnPhotonRandomJoinFailed()
     {
         Debug.Log("OnPhotonRandomJoinFailed");
         // A null name lets the server assign a room name.
         PhotonNetwork.CreateRoom(null);
     }

	void OnJoinedRoom()
    {
        Debug.Log("OnJoinedRoom");  
			// Clearing this is what brings up the character picker.
			connecting = false;
			

		
			
    }
	
	void pay(){
		
		// The balance is read before BuyItem runs, so whether GF spawns depends on the count held
		// before this purchase.
		int goldenFreddyitem = Soomla.Store.StoreInventory.GetItemBalance(Soomla.F1987Assets.GOLDEN_FREDDY.ItemId);
		
		Soomla.Store.StoreInventory.BuyItem(Soomla.F1987Assets.GOLDEN_FREDDY.ItemId);
		if (goldenFreddyitem <= 0) {
			return;
		}
		if (goldenFreddyitem > 0) {
			SpawnGF();
		}
		
	}


void SpawnMyPlayer() {
			 
			 
			 // The shared flag decides it; on a taken slot, the Error method is called by name
			 // through SendMessage and the error sound plays, and no state changes.
			 if (thereisaP){
				
				SendMessage("Error");
				standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			
			
			// hasPickedTeam switches OnGUI to the chat view; teamID tells Leave which slot to free
			// (1 player, 2 Freddy, 3 Chica, 4 Bonnie, 5 Foxy, 6 GF).
			hasPickedTeam = true;
			teamID = 1;

        // Buffered, so clients that join later also see this slot as taken.
        GetComponent<PhotonView>().RPC("PlayerHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        // Instantiates the prefab by resource name at a fixed position for every client, in group
        // 0.
        GameObject g = PhotonNetwork.Instantiate("PlayerController", new Vector3(30, -8f, -3.5f), Quaternion.identity, 0);
	
	    // Only the spawning client reaches these steps, so only its copy gets the camera and
	    // control scripts turned on; the copies on other clients keep them off.
	    standbyCamera.SetActive(false);
        Playershoot.SetActive(true);
        g.GetComponentInChildren<ActivateCamera2>().enabled = true;
        g.GetComponent<playerint>().enabled = true;
        g.transform.FindChild("Activate").gameObject.SetActive(true);
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
    }

    void SpawnFreddy() {
        
        
        if (thereisaFreddy){
			
			SendMessage("Error");
			standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			hasPickedTeam = true;
			teamID = 2;

        GetComponent<PhotonView>().RPC("FreddyHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        GameObject g = PhotonNetwork.Instantiate("FREDDY", new Vector3(0.5f, -7f, -4f), Quaternion.identity, 0);

	    standbyCamera.SetActive (false);
		Freddyshoot.SetActive (true);
		g.GetComponent<freddyint>().enabled = true;
        // The local camera child is told, by message name, which character it now serves.
        g.transform.FindChild("MainCamera").SendMessageUpwards("OnFreddy");
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
    }
	void SpawnBunny() {
        
        
        if (thereisaBonnie){
			
			SendMessage("Error");
			standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			hasPickedTeam = true;
			teamID = 4;

        GetComponent<PhotonView>().RPC("BonnieHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        GameObject g = PhotonNetwork.Instantiate("Bonnie", new Vector3(1f, -7, -7f), Quaternion.identity, 0);
	    
	    	    standbyCamera.SetActive (false);
		Bonnieshoot.SetActive (true);
		g.GetComponent<bonnieint>().enabled = true;
        g.transform.FindChild("MainCamera").SendMessageUpwards("OnBonnie");
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
    }
	void SpawnChica() {
        
        
        if (thereisaChica){
			
			SendMessage("Error");
			standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			hasPickedTeam = true;
			teamID = 3;

        GetComponent<PhotonView>().RPC("ChicaHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        GameObject g = PhotonNetwork.Instantiate("Chica", new Vector3(1.02f, -7.1f, -0.8f), Quaternion.identity, 0);
	    
	    standbyCamera.SetActive (false);
		Chicashoot.SetActive (true);
		g.GetComponent<chicaint>().enabled = true;
        g.transform.FindChild("MainCamera").SendMessageUpwards("OnWChica");
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
		}
		
		
		void SpawnFox() {
        
        
        if (thereisaFoxy){
			
			SendMessage("Error");
			standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			hasPickedTeam = true;
			teamID = 5;

        GetComponent<PhotonView>().RPC("FoxyHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        GameObject g = PhotonNetwork.Instantiate("Foxy", new Vector3(18.136f, -6.71f, -12.15f), Quaternion.identity, 0);
	    
	    	    standbyCamera.SetActive (false);
		Foxyshoot.SetActive (true);
		g.GetComponent<foxyint>().enabled = true;
        g.transform.FindChild("Main Camera").SendMessageUpwards("EnableFoxyControlDirect");
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
    }
	
	void SpawnGF() {
        
        
        if (thereisaGF){
			
			SendMessage("Error");
			standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
			return;}
			hasPickedTeam = true;
			teamID = 6;

        GetComponent<PhotonView>().RPC("GFHere", PhotonTargets.AllBuffered);
        AddChatMessage("Spawning player: " + PhotonNetwork.player.name);
        GameObject g = PhotonNetwork.Instantiate("GF", new Vector3(29, -8, -3.5f), Quaternion.identity, 0);

	    standbyCamera.SetActive(false);
        GFshoot.SetActive(true);
		// GF reuses the freddyint control component.
		g.GetComponent<freddyint>().enabled = true;
        g.transform.FindChild("MainCamera").SendMessageUpwards("GFreddy2");
        g.transform.FindChild("WeaponCamera").gameObject.SetActive(true);
    }
	
	



	/// <summary>
	/// The character this client picked (teamID) gets a buffered "Left" RPC while still in the room,
	/// then the room is left; OnLeftRoom reloads the multiplayer scene.
	/// </summary>
	void Leave()
	{
		// teamID stays 0 until a spawn succeeds, so leaving without a character sends no "Left"
		// RPC.
		if (teamID == 1)
		{
			GetComponent<PhotonView>().RPC("PlayerLeft", PhotonTargets.AllBuffered);
		}
		
		if(teamID == 2)
		{
			GetComponent<PhotonView>().RPC("FreddyLeft", PhotonTargets.AllBuffered);
		}
		
		if(teamID == 3)
		{
			GetComponent<PhotonView>().RPC("ChicaLeft", PhotonTargets.AllBuffered);
		}
		
		if(teamID == 4)
		{
			GetComponent<PhotonView>().RPC("BonnieLeft", PhotonTargets.AllBuffered);
		}
		
		if(teamID == 5)
		{
			GetComponent<PhotonView>().RPC("FoxyLeft", PhotonTargets.AllBuffered);
		}
		if(teamID == 6)
		{
			GetComponent<PhotonView>().RPC("GFLeft", PhotonTargets.AllBuffered);
		}
		PhotonNetwork.LeaveRoom();
	}
	
	public void OnLeftRoom()
	{
		// Reloading the multiplayer scene brings back a fresh NetworkManager, which starts at the
		// connect screen.
		Application.LoadLevel("multiplayer");
	}
	
	
	public void OnDisconnectedFromPhoton()
	{
		Application.LoadLevel("Menu 3D");
	}
	
	IEnumerator Error()

	
	{
		// Holds the "already in use" label on screen for three seconds.
		error = true;
		 yield return new WaitForSeconds(3);
		error = false;
	}
	
	
		[RPC]
	void FreddyHere() 
	{
		
	
		// Called through buffered RPCs; every Here/Left pair below just sets or clears one
		// occupancy flag.
		thereisaFreddy = true;
	}
	
	[RPC]
	void FreddyLeft() 
	
	{
		
		thereisaFreddy = false;	
	}
	
	
	[RPC]
	void BonnieHere() 
	{
		
	
		thereisaBonnie = true;
	}
	
	[RPC]
	void BonnieLeft() 
	
	{
		
		thereisaBonnie = false;	
	}
	
	
	[RPC]
	void ChicaHere() 
	{
		
	
		thereisaChica = true;
	}
	
	[RPC]
	void ChicaLeft() 
	
	{
		
		thereisaChica = false;	
	}
	
	[RPC]
	void FoxyHere() 
	{
		
	
		thereisaFoxy = true;
	}
	
	[RPC]
	void FoxyLeft() 
	
	{
		
		thereisaFoxy = false;	
	}
	
	[RPC]
	void GFHere() 
	{
		
	
		thereisaGF = true;
	}
	
	[RPC]
	void GFLeft() 
	
	{
		
		thereisaGF = false;	
	}
	
	
	[RPC]
	void PlayerHere() 
	{
		
	
		thereisaP = true;
	}
	
	[RPC]
	void PlayerLeft() 
	
	{
		
		thereisaP = false;	
	}


/// <summary>
/// False until a spawn succeeds; there is no path that sets it false again apart from reloading the
/// scene.
/// </summary>
bool hasPickedTeam = false;
int teamID;


    void Update()
	{
        // Example: a timer set to 3 with frames of 0.02 s crosses zero after 150 frames, and the
        // respawn then fires once because the timer is no longer above zero.
        if (respawnTimer > 0f)
        {
            respawnTimer -= Time.deltaTime;

            if (respawnTimer <= 0f)
            {                
                    
                // All targets run the RPC on this client at once, so the slot is freed before
                // SpawnMyPlayer checks it; without this, the character's own earlier claim would
                // block the respawn.
                GetComponent<PhotonView>().RPC("PlayerLeft", PhotonTargets.AllBuffered);
				SpawnMyPlayer();
            }
        }

        if (FreddyTimer > 0f)
        {
            FreddyTimer -= Time.deltaTime;

            if (FreddyTimer <= 0f)
            {
                GetComponent<PhotonView>().RPC("FreddyLeft", PhotonTargets.AllBuffered);
				SpawnFreddy();
            }
        }

        if (BonnieTimer > 0f)
        {
            BonnieTimer -= Time.deltaTime;

            if (BonnieTimer <= 0f)
            {
                GetComponent<PhotonView>().RPC("BonnieLeft", PhotonTargets.AllBuffered);
				SpawnBunny();
            }
        }

        if (ChicaTimer > 0f)
        {
            ChicaTimer -= Time.deltaTime;

            if (ChicaTimer <= 0f)
            {
                GetComponent<PhotonView>().RPC("ChicaLeft", PhotonTargets.AllBuffered);
				SpawnChica();
            }
        }

        if (FoxyTimer > 0f)
        {
            FoxyTimer -= Time.deltaTime;

            if (FoxyTimer <= 0f)
            {
                GetComponent<PhotonView>().RPC("FoxyLeft", PhotonTargets.AllBuffered);
				SpawnFox();
            }
        }

        if (GoldenFreddyTimer > 0f)
        {
            GoldenFreddyTimer -= Time.deltaTime;

            if (GoldenFreddyTimer <= 0f)
            {
                GetComponent<PhotonView>().RPC("GFLeft", PhotonTargets.AllBuffered);
				SpawnGF();
            }
        }
    }
}
