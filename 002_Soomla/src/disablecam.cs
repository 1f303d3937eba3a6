using UnityEngine;

public class disablecam : MonoBehaviour {

	public Camera cam;

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		// Only the owner's camera renders; this is rechecked every frame.
		if (GetComponent<NetworkView>().isMine) {
					cam.enabled = true;
				} else {
			cam.enabled = false;

				}

	
	
	
	}
}
