/*
 * Moves any collider tagged Chica that enters this trigger to the destination's position; other
 * colliders are ignored.
 */
using UnityEngine;

[System.Serializable]
public class teleport : MonoBehaviour {
    public Transform destination;
    public virtual void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Chica"))
        {
            		other.transform.position = destination.transform.position;
        }
    }
}
