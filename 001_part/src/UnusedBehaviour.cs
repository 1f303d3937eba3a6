/*
 * Declares empty Start and Update methods, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class UnusedBehaviour : MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
}
