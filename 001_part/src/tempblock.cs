/*
 * Main destroys this GameObject 13 seconds after it is called.
 */
using UnityEngine;

[System.Serializable]
public class tempblock : MonoBehaviour
{

	public void Main ()
	{
		Destroy(gameObject, 13);
	}
	
}
