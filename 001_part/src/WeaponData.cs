/*
 * Holds fireRate 0.5 and damage 25 as defaults, and its Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class WeaponData : MonoBehaviour
{
	public float fireRate = 0.5f;
	public float damage = 25.0f;
	
	public void Start()
	{
		
	}
	
	public void Update()
	{
		
	}
}
