/*
 * Main destroys this GameObject 3 seconds after it is called.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct3 : MonoBehaviour
{

	public void Main ()
	{
		Destroy(gameObject, 3);
	}
	
}
