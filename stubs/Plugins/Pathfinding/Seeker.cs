// Stand-in for the A* Pathfinding Project's Seeker (the component that asks paths for its object):
// the game only gets it as a component and sends its object messages, so it is bare here.
using UnityEngine;

public class Seeker : MonoBehaviour
{
}
