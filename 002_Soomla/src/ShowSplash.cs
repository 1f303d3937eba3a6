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
        // Asked for once: the component turns itself off after the call.
        StartApp.StartAppWrapper.showSplash();
        enabled = false;
        
        }
}
