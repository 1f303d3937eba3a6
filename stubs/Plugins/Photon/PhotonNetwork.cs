// Stand-in for Photon PUN classic (a game's server and its client library): one player, one process.
// Connecting joins the lobby; a room exists only while this player is in it (it is the only one),
// so a random join fails and a created room is joined at once. Callbacks go to every active object
// by name, as PUN sends them. No address is ever contacted.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Where the client stands, as PhotonNetwork.connectionStateDetailed tells it.</summary>
public enum PeerState { PeerCreated, ConnectingToMasterserver, JoinedLobby, Joined }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class PhotonPlayer
{
    public string name { get; set; } = "";
    /// <summary>The player's number in the room (1: it made the room), -1 outside one.</summary>
    public int ID { get; internal set; } = -1;
    public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

public static class PhotonNetwork
{
    static PeerState state;
    static string room;
    static int roomCount, sceneViews, playerViews;
    static PhotonPlayer me = new PhotonPlayer();
    static List<GameObject> instantiated = new List<GameObject>();
    static bool lobbyDue;
    static PhotonHandler handler;

    static PhotonNetwork()
    {
        Engine.OnReset += () =>
        {
            state = PeerState.PeerCreated; room = null; roomCount = sceneViews = playerViews = 0;
            me = new PhotonPlayer(); instantiated.Clear(); lobbyDue = false; handler = null;
        };
    }

    public static bool connected { get { return state != PeerState.PeerCreated; } }
    public static PeerState connectionStateDetailed { get { return state; } }
    public static PhotonPlayer player { get { return me; } }
    public static bool inRoom { get { return room != null; } }
    /// <summary>The one player in a room is its master client.</summary>
    public static bool isMasterClient { get { return inRoom; } }

    static void Callback(string name)
    {
        Engine.Log("Photon callback " + name);
        Engine.SendToAll(name);
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (connected) { Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: already connected"); return false; }
        state = PeerState.JoinedLobby;
        Engine.Log("PhotonNetwork connected (version " + gameVersion + ") and joined the lobby");
        Callback("OnConnectedToPhoton");
        Callback("OnJoinedLobby");
        return true;
    }

    public static bool JoinRandomRoom()
    {
        if (state != PeerState.JoinedLobby) { Debug.LogError("PhotonNetwork.JoinRandomRoom refused: the client is not in the lobby (" + state + ")"); return false; }
        Engine.Log("PhotonNetwork.JoinRandomRoom: no open room");
        Callback("OnPhotonRandomJoinFailed");
        return true;
    }

    public static bool CreateRoom(string roomName)
    {
        if (state != PeerState.JoinedLobby) { Debug.LogError("PhotonNetwork.CreateRoom refused: the client is not in the lobby (" + state + ")"); return false; }
        room = roomName ?? "room" + (++roomCount);
        state = PeerState.Joined;
        me.ID = 1;
        Engine.Log("PhotonNetwork created and joined room " + room);
        Callback("OnCreatedRoom");
        Callback("OnJoinedRoom");
        return true;
    }

    /// <summary>Leaves the room (it closes, nobody else is in it), removes what this player instantiated
    /// there, and goes back to the lobby: OnJoinedLobby follows on the next frame, as the client
    /// reconnects to the master server.</summary>
    public static bool LeaveRoom()
    {
        if (room == null) { Debug.LogWarning("PhotonNetwork.LeaveRoom: the client is not in a room"); return false; }
        Engine.Log("PhotonNetwork left room " + room);
        room = null;
        me.ID = -1;
        state = PeerState.ConnectingToMasterserver;
        foreach (GameObject go in instantiated)
            if (go) { Engine.Log("PhotonNetwork.Destroy " + go.name + " (left the room)"); Object.Destroy(go); }
        instantiated.Clear();
        lobbyDue = true;
        if (handler == null)
        {
            var go = new GameObject("PhotonMono");
            Object.DontDestroyOnLoad(go);
            handler = go.AddComponent<PhotonHandler>();
        }
        Callback("OnLeftRoom");
        return true;
    }

    internal static void Tick()
    {
        if (!lobbyDue) return;
        lobbyDue = false;
        state = PeerState.JoinedLobby;
        Engine.Log("PhotonNetwork joined the lobby");
        Callback("OnJoinedLobby");
    }

    /// <summary>Clones the prefab the player was given under that name; its views get fresh ids and are this player's.</summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        if (!inRoom) { Debug.LogError("PhotonNetwork.Instantiate " + prefabName + " refused: the client is not in a room"); return null; }
        GameObject prefab = Engine.FindPrefab(prefabName);
        if (prefab == null) { Debug.LogError("PhotonNetwork.Instantiate: no prefab named " + prefabName); return null; }
        Engine.Log("PhotonNetwork.Instantiate " + prefabName);
        var go = (GameObject)Object.Instantiate(prefab, position, rotation);
        int first = 0;
        foreach (PhotonView v in go.GetComponentsInChildren<PhotonView>(true))
        {
            v.viewID = me.ID * 1000 + (++playerViews);
            if (first == 0) first = v.viewID;
            v.instantiationId = first;
        }
        instantiated.Add(go);
        return go;
    }

    public static void Destroy(GameObject go)
    {
        if (go == null) return;
        Engine.Log("PhotonNetwork.Destroy " + go.name);
        instantiated.Remove(go);
        Object.Destroy(go);
    }

    internal static int SceneViewID() { return ++sceneViews; }
}

/// <summary>The object PUN keeps across scenes to run its client; here it delivers what comes a frame later.</summary>
class PhotonHandler : MonoBehaviour
{
    void Update() { PhotonNetwork.Tick(); }
}
