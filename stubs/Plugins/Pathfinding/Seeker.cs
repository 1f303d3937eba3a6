// Stand-in for the A* Pathfinding Project's Seeker (the component that asks paths for its object):
// there is no navigation graph here, so the path it gives is the straight line to the target.
using System.Collections.Generic;
using UnityEngine;

public class Seeker : MonoBehaviour
{
    public List<Vector3> StartPath(Vector3 start, Vector3 end)
    {
        return new List<Vector3> { start, end };
    }
}
