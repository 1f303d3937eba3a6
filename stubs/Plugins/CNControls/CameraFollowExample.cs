// Stand-in for CN Controls' CameraFollowExample (a sample camera script): its rotation speed, the
// one member the game's scripts use.
using UnityEngine;

public class CameraFollowExample : MonoBehaviour
{
    public float RotationSpeed;
}
