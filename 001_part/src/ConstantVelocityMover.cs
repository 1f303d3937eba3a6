/*
 * Each frame, drives the Rigidbody backward at ten units per second.
 */
using UnityEngine;

[System.Serializable]
public class ConstantVelocityMover : MonoBehaviour {
    public virtual void Start() {
    }
    public virtual void Update() {
        		GetComponent<Rigidbody>().velocity = transform.forward * 10*-1;
    }
}
