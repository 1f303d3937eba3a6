/*
 * Shows a map-choice screen with immediate-mode GUI and a full-screen texture faded by alpha on
 * each OnGUI call. ShowPopUp opens the screen, and its buttons load a scene, close the screen, or
 * show the infoo image and send Asder, which waits five seconds and sends FadeNextScene. That
 * coroutine reverses the fade and loads the "1st" scene after the time BeginFade returns.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
	bool mapscreen;
    public Texture infoo;      
    public GUIStyle map1;
    public GUIStyle map2;
    public GUIStyle map3;
    public GUIStyle addon1;
    public GUIStyle back;
    bool regularscreen = true;
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 2.5f;  
    private int drawDepth = -1000;  
    private float alpha = 1f; 
    private int fadeDir = -1;
    bool loadscreen;
    public void NewGame(){
		Application.LoadLevel ("MobileDemoJoystick");}
    public void NewGame2(){
	Application.LoadLevel ("1");}       
    public void NewGame3(){
    Application.LoadLevel ("1st");}

    public void OnGUI()
    {   
		if (mapscreen) {
		
				GUI.Box (new Rect (0,0, Screen.width, Screen.height),"");  

		if (GUI.Button (new Rect (Screen.width *0.1f, Screen.height *0.212f, Screen.width *0.25f, Screen.height/3f), "FNAF MAP 1",map1)) {
				NewGame (); }

		if (GUI.Button (new Rect (Screen.width *0.355f, Screen.height *0.212f, Screen.width *0.25f, Screen.height/3f), "",map2)) {
		            NewGame2 (); }
		if (GUI.Button (new Rect (Screen.width *0.23f, Screen.height *0.545f, Screen.width *0.25f, Screen.height/3f), "",map3)) {
		            loadscreen = true;
					SendMessage("Asder");	}
				if (GUI.Button (new Rect (Screen.width *0.9f, Screen.height *0.0f, Screen.width *0.05f, Screen.height/7f), "",back)) {
						regularscreen = true;
						mapscreen = false; }

				}
					if (loadscreen) {
			  GUI.DrawTexture(new Rect (0,0, Screen.width, Screen.height),infoo);		
		         			}

		// Alpha changes by fadeSpeed per second in fadeDir's direction and is clamped to 0..1: at
		// 2.5 with fadeDir -1, the overlay goes from opaque to clear in 0.4 s.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;  
		alpha = Mathf.Clamp01(alpha);
		
		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);  
		
		GUI.depth = drawDepth;  
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	} 
			
    public void ShowPopUp()
    {
        mapscreen = true;
        regularscreen = false;
    }  
		
public float BeginFade (int direction)
	{
	fadeDir = direction;
	return (fadeSpeed);
	}		
	
	IEnumerator FadeNextScene() {				
	// The returned fadeSpeed, 2.5 by default, becomes the wait in seconds, well past the 0.4 s
	// fade-in.
	float fadeTime = GetComponent<LevelManager>().BeginFade(1); 
	yield return new WaitForSeconds(fadeTime);
	NewGame3();
	}	
	IEnumerator Asder(){
		yield return new WaitForSeconds (5);
		SendMessage("FadeNextScene");
		}
		}
