using UnityEngine;

public class disablerigid : MonoBehaviour {

	public Rigidbody rigid;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The owner simulates physics; remote copies are kinematic, so synced poses move them.
		if (GetComponent<NetworkView>().isMine) {
		rigid.isKinematic = false;
				}
		else if (!GetComponent<NetworkView>().isMine) {
		rigid.isKinematic = true;
		
				}
	
}
}
