/*
 * Main sets this GameObject active through its active property when called.
 */
using UnityEngine;

[System.Serializable]
public class tempblock01 : MonoBehaviour
{

	public void Main ()
	{
		gameObject.active=true;

}
}
