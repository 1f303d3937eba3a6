using System.Collections;
using UnityEngine;

/// <summary>
/// The second roster's lobby, on NetworkManager's flow: connects to Photon, joins or creates a room,
/// and lets the local player take one character no one holds. The taken flags are shared to every
/// client by one pair of buffered RPCs. TotalRespawn sets a character's timer when it dies; when the
/// timer runs out the character is released and spawned again.
/// </summary>
public class NetworkManager2 : MonoBehaviour
{

    public GameObject standbyCamera;

    SpawnSpot[] spawnSpots;

    /// <summary>
    /// Each character's attack button, in the roster's order.
    /// </summary>
    public GameObject[] shootButtons;

    public AudioClip errorsound;
    public GUIStyle style;

    // The roster: each character's tag, which is also its prefab's name; the CharacterSwitchHandler
    // method that hands it control (the guard has none: its camera and "Activate" loadout are
    // switched on as NetworkManager does); its points HUD and shop.
    static readonly string[] characters = { "Player2", "TBonnie", "TFreddy", "TChica", "WFox", "WChica", "WBonnie", "BB", "Mangle", "OMangle", "Marionette", "GFreddy2", "SFreddy" };
    static readonly string[] handlers = { null, "OnTBonnie", "OnTFreddy", "OnTChica", "EnableFoxyControl", "OnWChica", "OnWBonnie", "EnableBBControl", "OnMangle", "OnOMangle", "OnMarionette", "GFreddy", "OnSFreddy" };
    static readonly string[] shops = { "playerint", "bonnieint", "freddyint", "chicaint", "foxyint", "chicaint", "bonnieint", "bbint", "mangleint", "mangleint", "marionetteint", "freddyint", "freddyint" };
    const int GoldenFreddy = 11;

    bool[] thereisa = new bool[characters.Length];
    bool connecting = false;
    bool hasPickedTeam = false;
    bool error = false;

    public float respawnTimer;
    public float ToyBonnieTimer;
    public float ToyFreddyTimer;
    public float ToyChicaTimer;
    public float WitherFoxyTimer;
    public float WitherChicaTimer;
    public float WitherBonnieTimer;
    public float BBTimer;
    public float MangleTimer;
    public float OMangleTimer;
    public float MarionetteTimer;
    public float GoldenFreddyTimer;
    public float ShadowFreddyTimer;

    void Start()
    {
        spawnSpots = GameObject.FindObjectsOfType<SpawnSpot>();
    }

    void OnGUI()
    {
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());

        if (PhotonNetwork.connected == false && connecting == false)
        {
            if (GUILayout.Button("OK"))
            {
                connecting = true;
                PhotonNetwork.ConnectUsingSettings("MultiFPS v004");
            }
        }
        else if (PhotonNetwork.connected == true && connecting == false && !hasPickedTeam)
        {
            for (int i = 0; i < characters.Length; i++)
                if (GUILayout.Button(characters[i]))
                    Pick(i);
        }

        if (error)
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.25f), "This character is already in use! Choose another character", style);
    }

    void OnJoinedLobby()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    void OnPhotonRandomJoinFailed()
    {
        PhotonNetwork.CreateRoom(null);
    }

    void OnJoinedRoom()
    {
        connecting = false;
    }

    void Pick(int i)
    {
        // Golden Freddy goes through the store as in NetworkManager's pay: only an item already
        // owned spawns.
        if (i == GoldenFreddy)
        {
            int goldenFreddyitem = Soomla.Store.StoreInventory.GetItemBalance(Soomla.F1987Assets.GOLDEN_FREDDY.ItemId);
            Soomla.Store.StoreInventory.BuyItem(Soomla.F1987Assets.GOLDEN_FREDDY.ItemId);
            if (goldenFreddyitem <= 0)
                return;
        }
        Spawn(i);
    }

    /// <summary>
    /// Refuses a taken character; otherwise marks the team picked, broadcasts the flag,
    /// network-instantiates the prefab at a spawn spot and hands control from the standby camera
    /// to this instance.
    /// </summary>
    void Spawn(int i)
    {
        if (thereisa[i])
        {
            StartCoroutine(Error());
            standbyCamera.GetComponent<AudioSource>().PlayOneShot(errorsound);
            return;
        }
        hasPickedTeam = true;

        GetComponent<PhotonView>().RPC("CharacterHere", PhotonTargets.AllBuffered, i);
        SpawnSpot spot = spawnSpots[Random.Range(0, spawnSpots.Length)];
        GameObject g = PhotonNetwork.Instantiate(characters[i], spot.transform.position, spot.transform.rotation, 0);

        standbyCamera.SetActive(false);
        shootButtons[i].SetActive(true);
        ((Behaviour)g.GetComponent(shops[i])).enabled = true;
        if (handlers[i] == null)
        {
            g.GetComponentInChildren<ActivateCamera2>().enabled = true;
            g.transform.FindChild("Activate").gameObject.SetActive(true);
        }
        else
            g.transform.FindChild("MainCamera").SendMessageUpwards(handlers[i]);
    }

    IEnumerator Error()
    {
        error = true;
        yield return new WaitForSeconds(3);
        error = false;
    }

    [RPC]
    void CharacterHere(int i)
    {
        thereisa[i] = true;
    }

    [RPC]
    void CharacterLeft(int i)
    {
        thereisa[i] = false;
    }

    void Update()
    {
        Tick(ref respawnTimer, 0);
        Tick(ref ToyBonnieTimer, 1);
        Tick(ref ToyFreddyTimer, 2);
        Tick(ref ToyChicaTimer, 3);
        Tick(ref WitherFoxyTimer, 4);
        Tick(ref WitherChicaTimer, 5);
        Tick(ref WitherBonnieTimer, 6);
        Tick(ref BBTimer, 7);
        Tick(ref MangleTimer, 8);
        Tick(ref OMangleTimer, 9);
        Tick(ref MarionetteTimer, 10);
        Tick(ref GoldenFreddyTimer, 11);
        Tick(ref ShadowFreddyTimer, 12);
    }

    // As in NetworkManager's Update: a running timer counts down; when it runs out the character is
    // released on all clients first, so that Spawn does not refuse it, then spawned again.
    void Tick(ref float timer, int i)
    {
        if (timer > 0f)
        {
            timer -= Time.deltaTime;
            if (timer <= 0f)
            {
                GetComponent<PhotonView>().RPC("CharacterLeft", PhotonTargets.AllBuffered, i);
                Spawn(i);
            }
        }
    }
}
