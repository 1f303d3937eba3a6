using UnityEngine;

public class NetworkChangeLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Remote copies go to layer 0; the owner's layer is left unchanged.
		if (!GetComponent<NetworkView>().isMine) {
			gameObject.layer = 0;
				}
		
		

		
	}
	
	// Update is called once per frame
	void Update () {

	

	}
}
