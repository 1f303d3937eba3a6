using UnityEngine;

public class disablegameobject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (GetComponent<NetworkView>().isMine) {
			gameObject.SetActiveRecursively(true);
				}

		else if (!GetComponent<NetworkView>().isMine) {
			// An inactive object gets no Update, so a remote copy stays disabled from then on.
			gameObject.SetActiveRecursively(false);
		        	}		

}
}
