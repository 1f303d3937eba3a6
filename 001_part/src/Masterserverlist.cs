/*
 * Drives the menus of a game built on Unity's legacy networking: first-run name entry, a lobby
 * that lists master server hosts, server creation, and option screens for volume and quality.
 * Start picks a random server name and launches a coroutine that requests the host list every
 * three seconds, while OnGUI polls that list each frame and draws whichever screen CurrentMenu
 * names, plus overlays switched by the bool flags. Creating a server registers the chosen map as
 * the host's comment and sends a buffered LoadLevel RPC, so the host and every client that joins
 * later load the same map under a new level prefix. The disconnect callbacks remove the RPCs and
 * network objects left by whoever departed.
 */
using System.Collections;
using UnityEngine;

//Self-explainatory, implementation of Unity's 3.5 MasterServer API
[ExecuteInEditMode]
[AddComponentMenu("Network/Server List")]
[RequireComponent(typeof(NetworkView))]
public class Masterserverlist : MonoBehaviour
{
    public string PlayerName = "Player";
    public string GameListName = "";
    public int ServerPort;
    public bool useNAT = true;
    /// <summary>
    /// Divisors of the screen size that place the map picker, and amounts subtracted from half the
    /// screen to size it.
    /// </summary>
    public float mapposx;
    public float mapwidth;
    public float mapheight;
    public float mapposy;
    public float mapposx2;
    public float mapwidth2;
    public float mapheight2;
    public float mapposy2;
    /// <summary>
    /// Divisors of the screen size that place and size the preview of the selected map.
    /// </summary>
    public float curmapx;
    public float curmapy;
    public float curmapw;
    public float curmaph;
    /// <summary>
    /// Preview texture of the selected map, set by the map buttons; it stays null until one is
    /// clicked.
    /// </summary>
    public Texture2D curMap;
    /// <summary>
    /// Level name that is loaded and advertised as the host comment when a server is created; Start
    /// resets it to map1.
    /// </summary>
    public string curmap = "online";
    public string cmap;
    public string map1 = "online";
    public bool _map1;
    public Texture2D map1Tex;
    public string map2 = "online";
    public bool _map2;
    public Texture2D map2Tex;
    public float cmapposy;

    /// <summary>
    /// Pool for the default server name; it needs at least one entry, because Start indexes it with
    /// Random.Range(0, Length).
    /// </summary>
    public string[] RandomNames = new string[] { "" };
    string MatchName = "";
    string MatchPassword = "";
    string MatchHost = "";
    /// <summary>
    /// Number of incoming connections passed to Network.InitializeServer; the lobby keeps it
    /// between 4 and 8.
    /// </summary>
    int MatchMaxPlayers = 0;

    //Players level, if they're joining the server, this value is auto updated
    int lastLevelPrefix;
    /// <summary>
    /// Selects the screen OnGUI draws: "Firsttime" or "Main"; any other value, such as "ingame"
    /// after a level load, draws neither.
    /// </summary>
    public string CurrentMenu = "";
    public GUIStyle Welcomeskin;
    public GUIStyle Listskin;
    public GUISkin Menuskin;

    /// <summary>
    /// Mirrors the "firsttime" PlayerPrefs key, which is 1 once a name has been saved.
    /// </summary>
    int firsttime;
    /// <summary>
    /// Level loaded after losing the connection to a server.
    /// </summary>
    public string disconnectedLevel = "multiplayer";
    public bool showpromo = false;
    public bool ismainmenu = true;
    public string firstlang = "eng";
    public Texture2D firstlangtexture;
    public string secondlang = "rus";
    public Texture2D secondlangtexture;
    string newgame = "New Game";
    string options = "Options";
    string exit = "Exit";
    string Audio = "Audio";
    bool Audiob = false;
    string volume = "Volume";
    string video = "Video";
    bool Videob = false;
    string quality = "Quality";
    string back = "Back";
    string fpskit = "Multiplayer";
    string saythanx = "Say thanx, click here";
    string sub = "Wacky Trailer";
    string exitacc = "Exit account";
    string refresh = "Refresh servers";
    string createserv = "Create server";
    string matchname = "Server name";
    string maxplayers = "Max players";
    string availableserv = "Available servers";
    string start = "Start";
    string startserv = "Create";
    string entername = "Enter your name";
    string plname = "Player name";
    string welcome = "Welcome ";
    string connec = "Connect";

    //custom maps function
    string map = "Maps";
    /// <summary>
    /// Shows the map picker and preview on the main screen; turned on by confirming a name, off by
    /// connecting or leaving the account.
    /// </summary>
    bool showmaps = false;
    string currentmap = "Current map";
    public string newgamelevelname;

    /// <summary>
    /// Screen flags: mainmenu shows Options/Exit, optons the options screen, titl the title label;
    /// OnGUI moves between them.
    /// </summary>
    bool mainmenu = false;
    bool optons = false;
    bool titl = true;

    public GUIStyle Buttonz;
    public GUIStyle Buttonzs;
    public GUISkin Slider;
    public GUIStyle Textz;
    public GUIStyle Textz2;
    public GUIStyle Lay;
    public GUIStyle smalltext;
    public GUIStyle exitstyle;
    public GUIStyle none;

    public virtual void Awake()
    {
        // Keeps the menu alive across level loads, which the LoadLevel coroutine needs to resume
        // after Application.LoadLevel and finish restoring the network queue.
        DontDestroyOnLoad(this);
    }

    public virtual void Start()
    {
        curmap = map1;
        titl = true;
        showpromo = true;
        this.StartCoroutine(AutoUpdateList());
        // Random.Range with int arguments excludes the upper bound, so every entry can be picked
        // and none beyond the end.
        MatchName = RandomNames[Random.Range(0, RandomNames.Length)];
        // GetInt returns 0 for a missing key, so a fresh install lands on the name screen.
        firsttime = PlayerPrefs.GetInt("firsttime");
        if (firsttime == 0)
        {
            changemenu("Firsttime");
            firsttime = 0;
        }
        else
        {
            changemenu("Main");
            // The saved name is loaded only when the first-run flag is already set.
            PlayerName = PlayerPrefs.GetString("PlayerName");
        }
        changemenu("Firsttime");
        // ismainmenu chooses whether the Options/Exit buttons or the options screen appears first.
        if (ismainmenu == true)
        {
            mainmenu = true;
        }
        else
        {
            optons = true;
        }
    }

    public virtual void changemenu(string menu)
    {
        CurrentMenu = menu;
    }

    public virtual void Menu_FirstTime()
    {
        // The name form stays hidden while any options screen is open, since they are drawn over
        // the same centre.
        if (!optons && !Audiob && !Videob)
        {
            GUI.Label(new Rect((Screen.width / 2) - 200, (Screen.height / 2) - 160, 400, 200), entername, Textz2);
            PlayerName = GUI.TextField(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 100, 200, 20), PlayerName, 20);
            if (GUI.Button(new Rect((Screen.width - 300) / 2, (Screen.height - 50) / 2, 300, 50), start, Buttonz))
            {
                // Saving the name and setting the flag to 1 lets Start load this name on the next
                // launch.
                PlayerPrefs.SetString("PlayerName", PlayerName);
                PlayerPrefs.SetInt("firsttime", 1);
                changemenu("Main");
                mainmenu = false;
                showpromo = true;
                titl = false;
                showmaps = true;
            }
        }
    }

    public virtual void Menu_Main()
    {
        if (showmaps)
        {
            // Area origin is the screen divided by mapposx and mapposy; on a 1920-wide screen with
            // mapposx 4 it starts at x 480, and its size is half the screen minus mapwidth and
            // mapheight.
            GUILayout.BeginArea(new Rect((Screen.width / mapposx), (Screen.height / mapposy), (Screen.width / 2) - mapwidth, (Screen.height / 2) - mapheight), "", "");
            {
                GUILayout.TextArea(map, Textz2);
                if (GUILayout.Button(map1Tex, Buttonz))
                {
                    curmap = map1;
                    curMap = map1Tex;
                }
                // This button uses an explicit Rect, which inside a layout area is measured from
                // the area's corner rather than the screen's, and the none style.
                if (GUI.Button(new Rect((Screen.width / 270), Screen.height / 2.5f, (Screen.width / 2) - 0, (Screen.height / 2) - 141.76f), map2Tex,none))
                {
                    curmap = map2;
                    curMap = map2Tex;
                }
            }
            GUILayout.EndArea();

            // The preview button is drawn only to show curMap; clicking it does nothing.
            GUILayout.BeginArea(new Rect((Screen.width / curmapx), (Screen.height / curmapy), (Screen.width / curmapw), (Screen.height / curmaph)), "", "");
            {
                GUILayout.Button(curMap, Buttonz);
            }
            GUILayout.EndArea();
        }
        GUI.skin = Menuskin;

        GUI.Label(new Rect(Screen.width * 0.455f, Screen.height * 0.020f, Screen.width * 0.200f, Screen.height / 5), welcome + PlayerName + "!", Textz2);
        // Returns to the name screen and restores the title and main buttons; the saved name and
        // first-run flag stay in PlayerPrefs.
        if (GUI.Button(new Rect(Screen.width * 0.455f, Screen.height * 0.070f, Screen.width * 0.100f, Screen.height / 5), exitacc, exitstyle))
        {
            changemenu("Firsttime");
            mainmenu = true;
            showpromo = true;
            titl = true;
            showmaps = false;
        }

        if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.676f, Screen.width * 0.240f, Screen.height / 20), refresh, Buttonzs))
        {
            Debug.Log("Requesting Masterserver list from: " + GameListName);
            // Replies arrive asynchronously and show up on a later frame through PollHostList
            // below.
            MasterServer.RequestHostList(GameListName);
        }

        GUILayout.BeginArea(new Rect(Screen.width - 400, 0, 400, 80), "", "");
        {
            GUILayout.Label(availableserv, Lay);
            // PollHostList returns the latest list received from the master server, so this
            // rebuilds one row per host each frame.
            foreach (HostData hostData in MasterServer.PollHostList())
            {
                GUILayout.BeginHorizontal("Box");
                {
                    GUILayout.Label(hostData.gameName);
                    // The map the listed host registered as its comment.
                    GUILayout.Label(hostData.comment);
                    if (GUILayout.Button("Connect", Buttonzs))
                    {
                        // After connecting, the server's buffered LoadLevel RPC reaches this
                        // client and loads the host's map.
                        Network.Connect(hostData);
                        showpromo = false;
                        showmaps = false;
                    }
                }
                GUILayout.EndHorizontal();
            }
        }
        GUILayout.EndArea();

        GUI.Box(new Rect(Screen.width * 0.38f, Screen.height * 0.725f, Screen.width * 0.240f, Screen.height / 3.6f), createserv, Lay);

        GUI.Label(new Rect(Screen.width * 0.400f, Screen.height * 0.80f, Screen.width * 0.080f, Screen.height / 20), matchname, smalltext);
        MatchName = GUI.TextField(new Rect(Screen.width * 0.510f, Screen.height * 0.81f, Screen.width * 0.090f, Screen.height / 30), MatchName);

        GUI.Label(new Rect(Screen.width * 0.400f, Screen.height * 0.87f, Screen.width * 0.080f, Screen.height / 20), maxplayers, smalltext);
        // Shows one more than the connection count, counting the host; drawn before the clamp
        // below, so the very first frame shows 1.
        GUI.Label(new Rect(Screen.width * 0.49f, Screen.height * 0.87f, Screen.width * 0.080f, Screen.height / 20), (MatchMaxPlayers + 1).ToString(), smalltext);

        // Clamping each frame bounds the steps of two: 4, 6, 8, then 10 becomes 8 again on the
        // next frame; 4 minus 2 returns to 4.
        MatchMaxPlayers = Mathf.Clamp(MatchMaxPlayers, 4, 8);
        if (GUI.Button(new Rect(Screen.width * 0.515f, Screen.height * 0.85f, Screen.width * 0.080f, Screen.height / 20), "+", Buttonzs))
            MatchMaxPlayers += 2;
        if (GUI.Button(new Rect(Screen.width * 0.515f, Screen.height * 0.9f, Screen.width * 0.080f, Screen.height / 20), "-", Buttonzs))
            MatchMaxPlayers -= 2;

        if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.95f, Screen.width * 0.240f, Screen.height / 20), startserv, Buttonzs))
        {
            // Listens on port 25002 and turns NAT punchthrough on only when the machine has no
            // public address.
            Network.InitializeServer(MatchMaxPlayers, 25002, !Network.HavePublicAddress());
            // The map name travels as the host comment, which the lobby rows display.
            MasterServer.RegisterHost(GameListName, MatchName, curmap);
            // Dropping buffered RPCs in groups 0 and 1 keeps calls from an earlier session from
            // replaying to new clients.
            Network.RemoveRPCsInGroup(0);
            Network.RemoveRPCsInGroup(1);
            showpromo = false;
            // Buffered to all, so clients who connect later also receive the load; the prefix is
            // one above the last so messages tagged with the old level's prefix are ignored.
            GetComponent<NetworkView>().RPC("LoadLevel", RPCMode.AllBuffered, curmap, lastLevelPrefix + 1);
        }
    }



    public virtual void OnGUI()
    {
        // Quality level names, used by the video screen's buttons.
        string[] names = QualitySettings.names;
        if (CurrentMenu == "Firsttime") Menu_FirstTime();
        if (CurrentMenu == "Main") Menu_Main();

        // Overlays below are drawn after the current screen, driven only by their flags.
        if (titl) GUI.Label(new Rect((Screen.width - 300) / 2, 10, 300, 100), fpskit, Textz);

        if (showpromo)
        {
            if (GUI.Button(new Rect(1, Screen.height - 52, 270, 50), saythanx, Buttonzs)) 
                Application.OpenURL("https://profile.example/posts");
            if (GUI.Button(new Rect(Screen.width - 271, Screen.height - 52, 270, 50), sub, Buttonzs))
                Application.OpenURL("https://trailer.example/watch");
        }


        if (mainmenu)
        {

            if (GUI.Button(new Rect((Screen.width - 300) / 2, (Screen.height + 51) / 2, 300, 50), options, Buttonz)) optons = true;
            if (GUI.Button(new Rect((Screen.width - 300) / 2, (Screen.height + 151) / 2, 300, 50), exit, Buttonz)) Application.Quit();
        }

        if (optons)
        {
            // While the options screen is open, the main buttons stay hidden every frame.
            mainmenu = false;

            if (GUI.Button(new Rect((Screen.width - 200) / 2, (Screen.height - 150) / 2, 200, 50), Audio, Buttonz)) Audiob = true;
            if (GUI.Button(new Rect((Screen.width - 200) / 2, (Screen.height - 49) / 2, 200, 50), video, Buttonz)) Videob = true;
            if (GUI.Button(new Rect((Screen.width - 200) / 2, Screen.height - 51, 200, 50), back, Buttonz))
            {
                optons = false;
                mainmenu = true;
            }
        }

        if (Audiob)
        {
            // Each sub-screen clears optons so only it is drawn; its Back button sets optons
            // again.
            optons = false;


            GUI.Label(new Rect((Screen.width - 300) / 2, (Screen.height - 200) / 2, 300, 100), volume, Textz);
            GUI.skin = Slider;
            // The slider writes the global listener volume directly, in the range 0 to 1.
            AudioListener.volume = GUI.HorizontalSlider(new Rect((Screen.width - 500) / 2, Screen.height / 2, 500, 100), AudioListener.volume, 0, 1);

            if (GUI.Button(new Rect((Screen.width - 200) / 2, Screen.height - 51, 200, 50), back, Buttonz))
            {
                Audiob = false;
                optons = true;
            }
        }


        if (Videob)
        {
            optons = false;

            GUI.Label(new Rect((Screen.width - 300) / 2, (Screen.height - 400) / 2, 300, 100), quality, Textz);
            GUILayout.BeginArea(new Rect((Screen.width - 200) / 2, (Screen.height - 200) / 2, 200, 350));
            GUILayout.BeginVertical();

            // One button per quality level; the true argument also applies the costly changes such
            // as anti-aliasing.
            for (int i = 0; i < names.Length; ++i)
                if (GUILayout.Button(names[i], Buttonz, GUILayout.Height(50)))
                    QualitySettings.SetQualityLevel(i, true);

            GUILayout.EndVertical();
            GUILayout.EndArea();

            if (GUI.Button(new Rect((Screen.width - 200) / 2, Screen.height - 51, 200, 50), back, Buttonz))
            {
                Videob = false;
                optons = true;
            }
        }
    }

    //this tells the master server to delete this host
    //if the games quits or drops
    public virtual void OnApplicationQuit()
    {
        // Removes this machine's listing when the application quits.
        MasterServer.UnregisterHost();
    }

    //Coroutine that allows to auto update the Master server host list
    //might be laggy for some people, though
    public virtual IEnumerator AutoUpdateList()
    {
        // Runs for the component's lifetime, which Awake extends across levels, so requests
        // continue in game as well.
        while (true)
        {
            MasterServer.RequestHostList(GameListName); ;
            // Three seconds between requests; between them OnGUI shows the last list received.
            yield return new WaitForSeconds(3);
        }
    }

    //RPC for loading levels
    [RPC]
    public virtual IEnumerator LoadLevel(string level, int levelPrefix)
    {
        // Stored so the next server created from this menu uses a higher prefix.
        Debug.Log("Loading level " + level + " with prefix " + levelPrefix);
        lastLevelPrefix = levelPrefix;

        // Pausing sending and incoming messages keeps network traffic from reaching objects while
        // the old level is torn down and the new one built.
        Network.SetSendingEnabled(0, false);
        Network.isMessageQueueRunning = false;

        Network.SetLevelPrefix(levelPrefix);
        // LoadLevel completes on the next frame, so the coroutine waits two frames before resuming
        // the network.
        Application.LoadLevel(level);

        yield return null;
        yield return null;

        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(0, true);

        // Every object in the new level gets OnNetworkLoadedLevel; objects without that method are
        // skipped because of DontRequireReceiver.
        foreach (GameObject go in (GameObject[])FindObjectsOfType(typeof(GameObject)))
            go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);

        // "ingame" matches neither menu, so OnGUI stops drawing the lobby screens.
        changemenu("ingame");
    }

    //When leaving i use my own script, because default Unity master server
    //leaves rpc's and buffered rpc's after you disconnect
    public virtual void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        // Runs on this client when its connection to the server ends, cleaning up its own RPCs,
        // objects and listing before loading disconnectedLevel.
        Debug.Log("Clean up a bit after server quit");

        // Remove all RPC calls from this host
        Network.RemoveRPCs(Network.player);
        // Destroy our own network objects that we threw around. Ran on all clients. 
        Network.DestroyPlayerObjects(Network.player);

        //And unregister my host
        MasterServer.UnregisterHost();

        //finally load the lobby to everyone
        Application.LoadLevel(disconnectedLevel);
    }

    //this script will clean up after disconnected player.
    public virtual void OnPlayerDisconnected(NetworkPlayer player)
    {
        // Runs on the server when a client leaves, removing that player's buffered RPCs and
        // network objects so later joiners don't receive them.
        Debug.Log("Clean up after player " + player);
        //Remove all RPC calls for that player
        Network.RemoveRPCs(player);

        // Destroy all the objects for that player
        Network.DestroyPlayerObjects(player);
    }

}
