/*
 * A component with no fields or methods, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class EmptyBehaviour : MonoBehaviour {
}
