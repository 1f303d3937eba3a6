using UnityEngine;

public class disablesth : MonoBehaviour {

	public GameObject something;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		// This is reversed from the other scripts: the object is hidden for the owner and shown on
		// remote copies.
		if (GetComponent<NetworkView>().isMine) {
						something.SetActiveRecursively(false);
				}

		else{
			something.SetActiveRecursively(true);
						
				}



	}
}
