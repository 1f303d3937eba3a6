/*
 * Destroys the assigned AudioListener in copies this client does not own, which leaves only the
 * local player's copy able to hear.
 */
using UnityEngine;

[AddComponentMenu("Network/Disable Listener")]
[RequireComponent(typeof(NetworkView))]
[RequireComponent(typeof(AudioListener))]
[System.Serializable]
public class DisableListener : MonoBehaviour
{
	public AudioListener listener;
	
	public DisableListener() {
	}

	public virtual void  Start (){
		if(GetComponent<NetworkView>().isMine)
			return;
		else
			Destroy(listener);
	}
	
	public virtual void  Main (){
	}
}
