/*
 * Retags the object every frame by whether its NetworkView is locally owned, so local and remote
 * copies of one object carry different tags.
 */
using UnityEngine;

[AddComponentMenu("Network/Change Tag")]
[RequireComponent(typeof(NetworkView))]
[System.Serializable]
public class ChangeTag : MonoBehaviour
{
	public string MineTag;
	public string NetworkTag;
	
	public ChangeTag() {
		MineTag = string.Empty;
		NetworkTag = string.Empty;
	}
	
	public virtual void  Update (){
		if(GetComponent<NetworkView>().isMine)
			gameObject.tag = MineTag;
		else
			gameObject.tag = NetworkTag;
	}
	
	public virtual void  Main (){
	}
}
