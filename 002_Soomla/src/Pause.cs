/*
 * Tracks a pause state that is toggled by Escape or by a top-left button, and while paused draws a
 * row of buttons, two of which change RotationSpeed on the CameraFollowExample found in Start.
 * paused and notpaused are always opposite, since every change sets or flips them together.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

    private CameraFollowExample CF;
    public Texture pause;
    bool paused= false;
    bool notpaused = true;
	
	void Start () {
        CF = GetComponent<CameraFollowExample>();
        
	}

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            paused = !paused;
            notpaused = !notpaused;
        }

    }
    void OnGUI()
    {
        
        // Only the unpaused state draws this button; clicking it enters the paused state.
        if(notpaused)
        if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * .1f, Screen.height / 8f), pause))
        {
            paused = true;
            notpaused = false;

        }
        if (paused)
        {
            // Uses the same rectangle as the unpaused button, so one top-left button appears to
            // toggle.
            if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * .1f, Screen.height / 8f), pause))
            {

                paused = false;
                notpaused = true;
            }
            if (GUI.Button(new Rect(Screen.width * .05f, Screen.height * .45f, Screen.width * .1f, Screen.height / 8f), pause))
            {          
                // Resets the rotation speed to a fixed 10.
                CF.RotationSpeed = 10;


            }
            if (GUI.Button(new Rect(Screen.width * .25f, Screen.height * .45f, Screen.width * .1f, Screen.height / 8f), pause))
            {

                // Adds 10 per click with no upper limit, e.g. 10 → 20 → 30.
                CF.RotationSpeed += 10;

            }

            if (GUI.Button(new Rect(Screen.width * .45f, Screen.height * .45f, Screen.width * .1f, Screen.height / 8f), pause))
            {

                paused = true;
            }

            if (GUI.Button(new Rect(Screen.width * .65f, Screen.height * .45f, Screen.width * .1f, Screen.height / 8f), pause))
            {
                paused = true;
            }

            if (GUI.Button(new Rect(Screen.width * .85f, Screen.height * .45f, Screen.width * .1f, Screen.height / 8f), pause))
            {
                paused = true;
            }

        }
    }
}
