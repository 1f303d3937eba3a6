using UnityEngine;

public class InstantiateOnKeyPress : MonoBehaviour {

	public GameObject Zombie;
	public GameObject Beast;
	public GameObject GiantBeast;
	public GameObject[] Spawned;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Refreshed every frame, so V removes the Enemy-tagged objects present at the press, on all peers.
		Spawned = GameObject.FindGameObjectsWithTag ("Enemy");

		if (Input.GetKeyDown (KeyCode.G)) {
			// Group 0; the spawn appears on all peers at this object's pose.
			Network.Instantiate (Zombie, transform.position, transform.rotation, 0);
		}
		if (Input.GetKeyDown (KeyCode.H)) {
			Network.Instantiate (Beast, transform.position, transform.rotation, 0);
		}
		if (Input.GetKeyDown (KeyCode.J)) {
			Network.Instantiate (GiantBeast, transform.position, transform.rotation, 0);
		}
		if (Input.GetKeyDown (KeyCode.V)) {
			foreach (GameObject go in Spawned) {
				Network.Destroy (go);
			}
		}
		
	}
}
