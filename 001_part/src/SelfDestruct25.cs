/*
 * Main destroys this GameObject 25 seconds after it is called.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct25 : MonoBehaviour
{

	public void Main ()
	{
		Destroy(gameObject, 25);
	}
	
}
