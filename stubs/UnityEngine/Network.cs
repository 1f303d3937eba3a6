// Stand-in for Unity: the legacy networking and master server, one process on this machine. This
// peer can be the server; a host registered with MasterServer is listed in the same run; RPCs to
// All, AllBuffered, Server (when this is the server) or this peer run here, to Others nowhere.
// No address is ever contacted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the peer state, the registered host list and the requested game type in static fields:
    /// InitializeServer, Connect and Disconnect switch the peer state and send the matching
    /// messages to all scripts, RegisterHost fills the list that Connect and PollHostList read, and
    /// an engine reset returns the peer to disconnected and clears the host list.
    /// </summary>
    public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
    public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }
    public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, AlreadyConnectedToServer = 16 }
    public enum MasterServerEvent { RegistrationFailedGameName, RegistrationFailedGameType, RegistrationFailedNoServer, RegistrationSucceeded, HostListReceived }

    public struct NetworkPlayer
    {
        internal int index;
        public NetworkPlayer(int index) { this.index = index; }
        public int port { get { return 25000; } }
        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }
        public override bool Equals(object o) { return o is NetworkPlayer p && p.index == index; }
        public override int GetHashCode() { return index; }
        public override string ToString() { return index.ToString(); }
    }
    public struct NetworkViewID
    {
        internal int id;
        public bool isMine { get; internal set; }
        /// <summary>
        /// The owner is always this peer in this stub, even for a view marked remote, while Unity
        /// gives the player that allocated the view.
        /// </summary>
        public NetworkPlayer owner { get { return Network.player; } }
        public override string ToString() { return "AllocatedID: " + id; }
    }
    public struct NetworkMessageInfo
    {
        public NetworkPlayer sender { get; internal set; }
        public NetworkView networkView { get; internal set; }
    }

    public class HostData
    {
        public bool useNat;
        public string gameType, gameName, comment;
        public int connectedPlayers, playerLimit, port;
        public string[] ip = { "127.0.0.1" };
    }

    public class NetworkView : Behaviour
    {
        static int nextId = 1;
        internal NetworkViewID id = new NetworkViewID { id = nextId++, isMine = true };
        public int group;
        public bool isMine { get { return id.isMine; } }
        public NetworkPlayer owner { get { return Network.player; } }
        /// <summary>Marks the view as a remote copy (`isMine` false), as another peer's object would be here.</summary>
        public void SetRemote() { id.isMine = false; }

        public void RPC(string name, RPCMode mode, params object[] args)
        {
            bool here = mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer);
            Engine.Log("RPC " + name + " " + mode + (here ? "" : " (to the others: none here)"));
            if (here) Network.Deliver(this, name, args, new NetworkMessageInfo { sender = Network.player, networkView = this });
        }
        public void RPC(string name, NetworkPlayer target, params object[] args)
        {
            bool here = target == Network.player;
            Engine.Log("RPC " + name + " to player " + target + (here ? "" : " (not here)"));
            if (here) Network.Deliver(this, name, args, new NetworkMessageInfo { sender = Network.player, networkView = this });
        }
    }

    public static class Network
    {
        static NetworkPeerType peer;
        static int levelPrefix;
        internal static List<HostData> registered = new List<HostData>();
        internal static string requested;
        public static bool isMessageQueueRunning = true;
        public static int maxConnections;
        public static NetworkPeerType peerType { get { return peer; } }
        public static bool isServer { get { return peer == NetworkPeerType.Server; } }
        public static bool isClient { get { return peer == NetworkPeerType.Client; } }
        public static NetworkPlayer player { get { return new NetworkPlayer(isClient ? 1 : 0); } }
        /// <summary>
        /// Always empty in this stub, while Unity lists the connected players.
        /// </summary>
        public static NetworkPlayer[] connections { get { return new NetworkPlayer[0]; } }
        public static double time { get { return Time.time; } }

        static Network() { Engine.OnReset += () => { peer = NetworkPeerType.Disconnected; registered.Clear(); levelPrefix = 0; isMessageQueueRunning = true; }; }

        public static bool HavePublicAddress() { return false; }
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
        {
            peer = NetworkPeerType.Server; maxConnections = connections;
            Engine.Log("Network server started, " + connections + " connections");
            Engine.SendToAll("OnServerInitialized");
            return NetworkConnectionError.NoError;
        }
        public static NetworkConnectionError InitializeServer(int connections, int listenPort) { return InitializeServer(connections, listenPort, false); }
        public static NetworkConnectionError Connect(HostData host)
        {
            if (!registered.Contains(host)) { Engine.SendToAll("OnFailedToConnect", NetworkConnectionError.ConnectionFailed, true); return NetworkConnectionError.ConnectionFailed; }
            if (peer == NetworkPeerType.Disconnected) peer = NetworkPeerType.Client;
            Engine.Log("Network connected to " + host.gameName);
            Engine.SendToAll("OnConnectedToServer");
            return NetworkConnectionError.NoError;
        }
        /// <summary>
        /// Connecting by address always fails here and sends no OnFailedToConnect, while Unity
        /// starts a connection attempt to that address.
        /// </summary>
        public static NetworkConnectionError Connect(string ip, int port) { return NetworkConnectionError.ConnectionFailed; }
        public static void Disconnect() { Disconnect(200); }
        public static void Disconnect(int timeout)
        {
            if (peer == NetworkPeerType.Disconnected) return;
            bool server = isServer;
            peer = NetworkPeerType.Disconnected;
            Engine.Log("Network disconnected");
            Engine.SendToAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected, true);
        }
        public static void SetLevelPrefix(int prefix) { levelPrefix = prefix; }
        /// <summary>
        /// This call and the RemoveRPCs, DestroyPlayerObjects and Destroy(NetworkViewID) calls
        /// below do nothing in this stub, while in Unity they change what is sent, drop buffered
        /// RPCs or remove networked objects.
        /// </summary>
        public static void SetSendingEnabled(int group, bool enabled) { }
        public static void RemoveRPCs(NetworkPlayer player) { }
        public static void RemoveRPCs(NetworkViewID viewID) { }
        public static void RemoveRPCsInGroup(int group) { }
        public static void DestroyPlayerObjects(NetworkPlayer player) { }
        public static void Destroy(GameObject go) { Object.Destroy(go); }
        public static void Destroy(NetworkViewID viewID) { }
        /// <summary>
        /// Only a local copy is made and the group is ignored, while Unity also creates the object
        /// on the other peers.
        /// </summary>
        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
        {
            Engine.Log("Network.Instantiate " + prefab.name);
            return Object.Instantiate(prefab, position, rotation);
        }

        /// <summary>Calls the RPC method of that name and parameter form on every script of the view's object
        /// (Photon's views use it too); a method taking one more parameter of the info's type gets the info.</summary>
        public static void Deliver(Component view, string name, object[] args, object info)
        {
            args = args ?? new object[0];
            bool any = false;
            foreach (Component c in view.gameObject.components.ToList())
            {
                if (!(c is MonoBehaviour)) continue;
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    // Methods are matched by name and parameters alone, so a method without the
                    // RPC attribute is still called here, while Unity's legacy networking calls
                    // only methods marked with it.
                    MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && Fits(x.GetParameters(), args, info.GetType()));
                    if (m == null) continue;
                    object[] call = m.GetParameters().Length == args.Length + 1 ? args.Concat(new[] { info }).ToArray() : args;
                    try { if (m.Invoke(c, call) is System.Collections.IEnumerator e) Engine.Start((MonoBehaviour)c, e, name); } catch (TargetInvocationException ex) { Engine.LogException(ex.InnerException); }
                    any = true;
                    break;
                }
            }
            if (!any) Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to '" + view.name + "'");
        }
        static bool Fits(ParameterInfo[] ps, object[] args, Type infoType)
        {
            int n = ps.Length;
            if (n == args.Length + 1 && ps[n - 1].ParameterType == infoType) n--;
            if (n != args.Length) return false;
            for (int i = 0; i < n; i++)
            {
                Type pt = ps[i].ParameterType;
                if (args[i] == null ? pt.IsValueType : !pt.IsInstanceOfType(args[i])) return false;
            }
            return true;
        }
    }

    public static class MasterServer
    {
        public static int port = 23466;
        public static void RegisterHost(string gameTypeName, string gameName) { RegisterHost(gameTypeName, gameName, ""); }
        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            Network.registered.RemoveAll(h => h.gameType == gameTypeName && h.gameName == gameName);
            Network.registered.Add(new HostData { gameType = gameTypeName, gameName = gameName, comment = comment, playerLimit = Network.maxConnections, connectedPlayers = 1 });
            Engine.Log("MasterServer registered " + gameName + " (" + comment + ")");
            Engine.SendToAll("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded, true);
        }
        public static void UnregisterHost() { Network.registered.Clear(); }
        public static void RequestHostList(string gameTypeName) { Network.requested = gameTypeName; }
        public static HostData[] PollHostList() { return Network.registered.Where(h => h.gameType == Network.requested).ToArray(); }
    }
}
