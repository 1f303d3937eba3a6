using UnityEngine;

public class DestroyGameObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Checked every frame, so any copy owned by another peer is removed.
		if (!GetComponent<NetworkView>().isMine) {
			Destroy(gameObject);
				}
}
}
