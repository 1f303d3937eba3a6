/*
 * Main destroys this GameObject 19 seconds after it is called.
 */
using UnityEngine;

[System.Serializable]
public class SelfDestruct19 : MonoBehaviour
{

	public void Main ()
	{
		Destroy(gameObject, 19);
	}
	
}
