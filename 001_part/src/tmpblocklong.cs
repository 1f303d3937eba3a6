using UnityEngine;

[System.Serializable]
public class tmpblocklong : MonoBehaviour
{
	public tmpblocklong()
	{
	}

	/// <summary>
	/// Destroys the whole GameObject holding this script.
	/// </summary>
	public virtual  void Main()
	{
		new WaitForSeconds(( float )50);
		Destroy(gameObject);
	}
}
