/*
 * Holds one integer, teamId, on its GameObject and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class SpawnSpot : MonoBehaviour
{
	public int teamId;
}
