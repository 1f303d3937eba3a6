using UnityEngine;

[AddComponentMenu("Network/Position Update")]
[RequireComponent(typeof(NetworkView))]
[System.Serializable]
public class PositionUpdate : MonoBehaviour
{

	private Vector3 lastPosition;
	private Quaternion lastRotation;
	private Transform myTransform;

	public PositionUpdate() {
	}

	/// <summary>
	/// Only the owner sends. Other copies disable this script so Update never runs there, where
	/// myTransform stays unset.
	/// </summary>
	public virtual void  Start (){
		if(GetComponent<NetworkView>().isMine)
		{
			myTransform = transform;
			// Buffered, so peers joining later also receive the starting pose.
			GetComponent<NetworkView>().RPC("updateMovement", RPCMode.OthersBuffered, myTransform.position, myTransform.rotation);
		}
		else
			enabled = false;
	}
	
	public virtual void  Update (){
		// Sends after moving 0.1 units or turning 1 degree since the last send. A change in both
		// sends twice in one frame. Unbuffered: only the starting pose is kept for later joiners.
		if(Vector3.Distance(myTransform.position, lastPosition) >= .1f)
		{
			lastPosition = myTransform.position;
			GetComponent<NetworkView>().RPC("updateMovement", RPCMode.Others, myTransform.position, myTransform.rotation);
		}
		if(Quaternion.Angle(myTransform.rotation, lastRotation) >= 1)
		{
			lastRotation = myTransform.rotation;
			GetComponent<NetworkView>().RPC("updateMovement", RPCMode.Others, myTransform.position, myTransform.rotation);
		}
	}
	
	#region .RPC
	
	[RPC]
	public virtual void  updateMovement ( Vector3 newPosition ,   Quaternion newRotation  ){
		transform.position = newPosition;
		transform.rotation = newRotation;
	}
	#endregion
	
	public virtual void  Main (){
	}
}
