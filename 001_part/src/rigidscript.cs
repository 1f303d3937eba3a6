/*
 * Makes the rigidbody kinematic on peers that do not own this NetworkView.
 */
using UnityEngine;

[System.Serializable]
public class rigidscript : MonoBehaviour
{
	public virtual void Start ()
	{
		if (!GetComponent<NetworkView>().isMine) {
			GetComponent<Rigidbody>().isKinematic = true;
		}
	}
	
	public virtual void Main ()
	{
	}
}
