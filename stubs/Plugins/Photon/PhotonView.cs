// Stand-in for Photon PUN classic's PhotonView and Photon.MonoBehaviour: a networked object's view,
// its id and owner, and RPCs by name, run on this client for All, AllBuffered and MasterClient.
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}

public struct PhotonMessageInfo
{
    public PhotonPlayer sender { get; internal set; }
    public PhotonView photonView { get; internal set; }
}

public class PhotonView : Photon.MonoBehaviour
{
    int id;
    PhotonPlayer remoteOwner;

    /// <summary>A view placed in the scene gets its id when first asked; an instantiated one from PhotonNetwork.Instantiate.</summary>
    public int viewID
    {
        get { if (id == 0) id = PhotonNetwork.SceneViewID(); return id; }
        set { id = value; }
    }
    /// <summary>The first view id of the object PhotonNetwork.Instantiate made; 0 for a scene object.</summary>
    public int instantiationId { get; internal set; }
    /// <summary>This player's own view, unless SetRemote made it another player's copy.</summary>
    public bool isMine { get { return remoteOwner == null; } }
    public PhotonPlayer owner { get { return remoteOwner ?? PhotonNetwork.player; } }
    /// <summary>Marks the view as a remote copy (`isMine` false), as another player's object would be here.</summary>
    public void SetRemote() { remoteOwner = new PhotonPlayer { ID = 2 }; }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (!PhotonNetwork.inRoom) { Debug.LogError("RPC " + methodName + " " + target + " refused: the client is not in a room"); return; }
        bool here = target == PhotonTargets.All || target == PhotonTargets.AllBuffered
            || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient);
        Engine.Log("RPC " + methodName + " " + target + (here ? "" : " (to the others: none here)"));
        if (here) Network.Deliver(this, methodName, parameters, new PhotonMessageInfo { sender = PhotonNetwork.player, photonView = this });
    }
}
