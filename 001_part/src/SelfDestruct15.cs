/*
 * Main destroys this GameObject 15 seconds after it is called.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct15 : MonoBehaviour
{

	public void Main ()
	{
		Destroy(gameObject, 15);
	}
	
}
