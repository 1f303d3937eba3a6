using UnityEngine;
using System.Collections;

[System.Serializable]
public class tmpblocklong : MonoBehaviour
{
	public tmpblocklong()
	{
	}

	/// <summary>
	/// Destroys the whole GameObject holding this script 50 seconds after it starts.
	/// </summary>
	public virtual  IEnumerator Main()
	{
		yield return new WaitForSeconds(50);
		Destroy(gameObject);
	}
}
