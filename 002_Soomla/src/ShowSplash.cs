using UnityEngine;

public class ShowSplash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // OnGUI can run several times a frame, so this call repeats every frame while the object
        // is active.
        StartApp.StartAppWrapper.showSplash();
        
        }
}
