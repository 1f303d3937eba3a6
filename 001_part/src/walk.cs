using UnityEngine;

public class walk : MonoBehaviour {
	
	public bool isWalking;
	
	// Update is called once per frame
	void Update () {
	
		// Checked every frame; Play on a running clip keeps it going, and Stop halts it.
		if(isWalking){
			GetComponent<Animation>().Play("walk"); 
		} else { 
			GetComponent<Animation>().Stop("walk"); 
		}
	}
}
