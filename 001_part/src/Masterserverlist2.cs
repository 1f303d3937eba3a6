using System.Collections;
using UnityEngine;

//Self-explainatory, implementation of Unity's 3.5 MasterServer API
[ExecuteInEditMode]
[AddComponentMenu("Network/Server List")]
[RequireComponent(typeof(NetworkView))]
public class Masterserverlist2 : MonoBehaviour
{

    public string GameListName = "";
    public int ServerPort;
    public bool useNAT = true;

    public string[] RandomNames = new string[] { "" };

    public string CurrentMenu = "";

    int firsttime;
    public string disconnectedLevel = "multiplayer";
    public bool showpromo = false;
    public bool ismainmenu = true;
    public string newgamelevelname;

    bool mainmenu = false;
    bool optons = false;
    bool titl = true;

    public virtual void Awake()
    {
        // Kept across level loads so the LoadLevel coroutine and the disconnect handlers keep
        // working.
        DontDestroyOnLoad(this);
    }

    public virtual void Start()
    {
        // Asks the master server again every 3 seconds for as long as this object exists.
        this.StartCoroutine(AutoUpdateList());
        firsttime = PlayerPrefs.GetInt("firsttime");
        if (firsttime == 0)
        {
            changemenu("Firsttime");
            firsttime = 0;
        }
        else changemenu("Main");
        changemenu("Firsttime");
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

    //this tells the master server to delete this host
    //if the games quits or drops
    public virtual void OnApplicationQuit()
    {
        MasterServer.UnregisterHost();
    }

    //Coroutine that allows to auto update the Master server host list
    //might be laggy for some people, though
    public virtual IEnumerator AutoUpdateList()
    {
        while (true)
        {
            MasterServer.RequestHostList(GameListName); ;
            yield return new WaitForSeconds(3);
        }
    }

    //RPC for loading levels
    [RPC]
    public virtual IEnumerator LoadLevel(string level, int levelPrefix)
    {
        // Pauses sending and message handling until the new level has loaded, so no RPC reaches
        // objects that do not exist yet.
        Network.SetSendingEnabled(0, false);
        Network.isMessageQueueRunning = false;

        // Network view IDs get the new prefix so messages left over from the old level are
        // ignored.
        Network.SetLevelPrefix(levelPrefix);
        Application.LoadLevel(level);

        // Two frames let Application.LoadLevel finish before networking resumes.
        yield return null;
        yield return null;

        Network.isMessageQueueRunning = true;
        Network.SetSendingEnabled(0, true);

        foreach (GameObject go in (GameObject[])FindObjectsOfType(typeof(GameObject)))
            go.SendMessage("OnNetworkLoadedLevel", SendMessageOptions.DontRequireReceiver);

        changemenu("ingame");
    }

    //When leaving i use my own script, because default Unity master server
    //leaves rpc's and buffered rpc's after you disconnect
    public virtual void OnDisconnectedFromServer(NetworkDisconnection info)
    {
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
        Debug.Log("Clean up after player " + player);
        //Remove all RPC calls for that player
        Network.RemoveRPCs(player);

        // Destroy all the objects for that player
        Network.DestroyPlayerObjects(player);
    }

}
