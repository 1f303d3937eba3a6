using UnityEngine;

public class disableteamkill : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The owner gets tag Player on layer 9, and remote copies get NetworkPlayer on layer 13.
		// This is reapplied every frame.
		if (GetComponent<NetworkView>().isMine) {
			gameObject.tag = "Player";
			gameObject.layer=9;
						
				}

		else if (!GetComponent<NetworkView>().isMine) {

			gameObject.tag = "NetworkPlayer";
			gameObject.layer=13;
				}		

	

}
}
