/*
 * Marks a spawn point in the scene with a team number that defaults to 2.
 */
using UnityEngine;
public class FreddySpawnSpot : MonoBehaviour
{
    public int teamId = 2;
   
}
