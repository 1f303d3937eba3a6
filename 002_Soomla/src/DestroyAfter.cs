using UnityEngine;

public class DestroyAfter : MonoBehaviour {

	public float destroyAfter = 15;

	// Use this for initialization
	void Start () {
		// Destroys this object destroyAfter seconds after Start, which is 15 by default.
		Destroy (gameObject, destroyAfter);
	}
}
