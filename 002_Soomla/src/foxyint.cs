/*
 * Draws the owning player's score and a pause menu with an upgrade shop, three info pages and a
 * sensitivity slider, using Unity's immediate-mode GUI. Four booleans hold the screen state: the
 * pause button swaps the regular view for the pause menu, each Info button swaps the pause menu
 * for one info page, and each page's back button returns to the pause menu. A purchase deducts
 * from the static score, calls an upgrade method on this object, spawns a networked effect at spot
 * and runs Purchase. The score is loaded from PlayerPrefs in Start and written back every Update,
 * so spending carries over between sessions.
 */
using UnityEngine;
using System.Collections;

public class foxyint : Photon.MonoBehaviour {
	/// <summary>
	/// Static, so every foxyint in the scene shares one value; it is saved under the same
	/// PlayerPrefs key that freddyint uses.
	/// </summary>
	public static int score;
	public GUIStyle style;
	public GUIStyle title;
	public GUIStyle style2;
	public GUIStyle pause;
	public GUIStyle back;
	public GUIStyle healthpowerup;
	public GUIStyle speedpowerup;
	public GUIStyle hitspeedpowerup;
	public GUIStyle hbackground;
	public GUIStyle hbutton;
	public GUIStyle asder;
	public Texture pauseTex;
	public Texture info1;
	public Texture info2;
	public Texture info3;
	public Texture heart;
	public Texture run;
	public Texture fredup;
	
	public Texture speaker;
	public Texture speaker2;

	public AudioClip click;
	public AudioClip clickoff;
	public AudioClip cash;
	public AudioClip decline;
	/// <summary>
	/// Background music object, found by name in Start; the speaker buttons in the pause menu turn
	/// it on and off.
	/// </summary>
	GameObject BK;

	public GameObject part;

	/// <summary>
	/// Slider position, kept in 0 to 100 by the slider control and mapped to one of three
	/// sensitivity messages.
	/// </summary>
	public float hSliderValue;
	
	/// <summary>
	/// regularscreen starts true; the pause button swaps it for pausescreen, and the Info buttons
	/// swap pausescreen for one of the three info flags.
	/// </summary>
	bool pausescreen;
	bool heartinfoscreen;
	bool speedinfoscreen;
	bool hitspeedinfoscreen;
	bool regularscreen = true;
	
	/// <summary>
	/// Position and rotation used for the networked effect spawned on each purchase.
	/// </summary>
	public Transform spot;
	public Transform spot2;

	
	void Start() {
		PlayerPrefs.GetInt("scorepref");
		// Restores the saved score; GetInt returns 0 if the key has never been written.
		score = PlayerPrefs.GetInt("scorepref");
		
		BK = GameObject.Find("BACKGROUNDMUSIC");
	}
	
	
	void Update() {
		
		// Saved every frame, so any change to the static score persists without an explicit save.
		// The clamp runs after the save, so a negative value is stored for one frame and replaced
		// on the next Update.
		PlayerPrefs.SetInt("scorepref", score);
		
		if (score < 0) {
			score = 0;
		}
	}
	
	
	void OnGUI(){
		
	
		// Only the client that owns this networked object draws the HUD; remote copies draw
		// nothing.
		if(photonView.isMine){
			
			// Score label near the bottom-right corner, sized as fractions of the screen so it
			// scales with resolution.
			GUI.Label(new Rect(Screen.width*0.95f,Screen.height*0.9f,Screen.width*0.1f,Screen.height*0.05f),""+score, style);
		
			// OnGUI runs several times per frame, so these messages go to this object and its
			// parents on every pass, reporting whether any menu screen is open.
			if (regularscreen == false) {
				SendMessageUpwards("Pauseison");
			}
			if (regularscreen == true) {
				SendMessageUpwards("Pauseisoff");
			// A click opens the pause menu; the pause block below is checked afterwards, so the
			// menu starts drawing in this same pass.
			if(GUI.Button(new Rect(Screen.width*0.95f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),"",pause))
			{
						
						
						
						pausescreen = true;
						regularscreen = false;
						heartinfoscreen = false;
						transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
					
			}
			}
			
			
			
			if (pausescreen == true) {
				
				// Sent on every pass while the pause menu is open.
				SendMessageUpwards("TurnoffPC");
				
				
						// Resume button in the pause button's spot. On every pass without a click,
						// the weapon camera is switched off, so it stays off while the menu is up
						// and is turned back on only on resume.
						if(GUI.Button(new Rect(Screen.width*0.95f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),"",pause))
						{
						transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
						pausescreen = false;
						regularscreen = true;
						heartinfoscreen = false;
						SendMessageUpwards("TurnonPC");
						}else transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = false;
				
				// Only one speaker button is drawn at a time: speaker while the music object is
				// active (a click deactivates it), speaker2 while it is inactive (a click
				// reactivates it).
				if(BK.active == true && GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),speaker,""))
					{
						BK.SetActive(false);
					}
				if(BK.active == false && GUI.Button(new Rect(Screen.width*0.9f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),speaker2,""))
					{
						BK.SetActive(true);
					}
				
					// Health upgrade costs 25. With fewer points the decline sound plays and
					// return ends this OnGUI pass, so nothing below is drawn or handled for that
					// event. Example: a score of 30 drops to 5.
					if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height*0.45f,Screen.width*0.15f,Screen.height*0.2f),"",healthpowerup))
					{
						if(score < 25){ 
							GetComponent<AudioSource>().PlayOneShot(decline);
							return;
						}
						score = score -25;
							// SendMessage calls the named method on every component of this
							// GameObject.
							SendMessage("FoxyHealthup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						
						PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
						
						SendMessage("Purchase");	
			}
			
				// Speed upgrade follows the same flow at 100 points; a score of 99 is declined.
				if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.45f,Screen.width*0.15f,Screen.height*0.2f),"",speedpowerup))
					{
						
						if(score < 100){
							GetComponent<AudioSource>().PlayOneShot(decline);
							return;
							}
						score = score -100;
						
							SendMessage("FoxySpeedup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						
						PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
							SendMessage("Purchase");	
					}
				
				// Hit-speed upgrade costs 75; a score of 80 leaves 5.
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.45f,Screen.width*0.15f,Screen.height*0.2f),"",hitspeedpowerup))
					{
						
						if(score < 75){ 
							GetComponent<AudioSource>().PlayOneShot(decline);
							return;
							}
						score = score -75;
						
							SendMessage("FoxyHitSpeedup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						
						PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
						
						SendMessage("Purchase");	
					}
				
				
				// Opens the first info page. Because pausescreen becomes false, the weapon camera
				// is no longer touched and keeps its last state.
				if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height*0.65f,Screen.width*0.15f,Screen.height*0.1f),"Info",asder))
					{
						
						GetComponent<AudioSource>().PlayOneShot(click);
						heartinfoscreen = true;
						pausescreen = false;
						}
				
				
				if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.65f,Screen.width*0.15f,Screen.height*0.1f),"Info",asder))
					{
						
						GetComponent<AudioSource>().PlayOneShot(click);
						speedinfoscreen = true;
						pausescreen = false;
						}
				
				if(GUI.Button(new Rect(Screen.width*0.65f,Screen.height*0.65f,Screen.width*0.15f,Screen.height*0.1f),"Info",asder))
					{
						
						GetComponent<AudioSource>().PlayOneShot(click);
						hitspeedinfoscreen = true;
						pausescreen = false;
						}
				
				// Maps the slider to three levels: 0 sends Sensitivity1, 30 sends Sensitivity3 and
				// 75 sends Sensitivity5. The value is read before the slider is drawn below, so a
				// drag takes effect on the next pass, and the message is re-sent on every pass
				// while paused.
				if(hSliderValue <= 0){
					SendMessage("Sensitivity1");	
				}
				
				else if(hSliderValue <= 50){
					SendMessage("Sensitivity3");	
				}
				
				
				else if(hSliderValue <= 100){
					SendMessage("Sensitivity5");	
				}
				
										GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.1f,Screen.width*0.4f,Screen.height*0.3f),"PowerUps/Upgrades",title);
					GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.8f,Screen.width*0.4f,Screen.height*0.3f),"Sensitivity",title);
				GUI.Label(new Rect(Screen.width*0.15f,Screen.height*0.4f,Screen.width*0.15f,Screen.height*0.2f),"50 Freddy Points!",style2);
				GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.15f,Screen.height*0.2f),"100 Freddy Points!",style2);
				GUI.Label(new Rect(Screen.width*0.65f,Screen.height*0.4f,Screen.width*0.15f,Screen.height*0.2f),"75 Freddy Points!",style2);

				// Returns the dragged value, kept between 0 and 100, which feeds the thresholds
				// above on the next pass.
				hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width*0.25f, Screen.height*0.9f, Screen.width*0.5f, Screen.height*0.1f), hSliderValue, 0.0f, 100.0f,hbackground,hbutton);
				
				GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0.052f, Screen.width*0.2f, Screen.height*0.25f),fredup);
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
					
			}
			// Info pages offer only a back button to the pause menu, so the player must return
			// there to resume play.
			if (heartinfoscreen == true) {
				
	
				if(GUI.Button(new Rect(Screen.width*0.95f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),"",back))
					{
						pausescreen = true;
						heartinfoscreen = false;
						GetComponent<AudioSource>().PlayOneShot(clickoff);
					}
				
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.8f),info1);

				GUI.DrawTexture(new Rect(Screen.width*0.45f, Screen.height*0.67f, Screen.width*0.15f, Screen.height*0.2f),heart);
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
				GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.85f,Screen.width*0.8f,Screen.height*0.2f),"25 Freddy Points!", style2);
				
			}
			
			if (speedinfoscreen == true) {
				
	
				if(GUI.Button(new Rect(Screen.width*0.95f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),"",back))
					{
						GetComponent<AudioSource>().PlayOneShot(clickoff);
						pausescreen = true;
						speedinfoscreen = false;
					}
				
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.8f),info2);

				GUI.DrawTexture(new Rect(Screen.width*0.45f, Screen.height*0.635f, Screen.width*0.15f, Screen.height*0.2f),run);
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
				GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.85f,Screen.width*0.8f,Screen.height*0.2f),"100 Freddy Points!",style2);
				
			}
			
			if (hitspeedinfoscreen == true) {
				
	
				if(GUI.Button(new Rect(Screen.width*0.95f,Screen.height*0.001f,Screen.width*0.05f,Screen.height*0.1f),"",back))
					{
						GetComponent<AudioSource>().PlayOneShot(clickoff);
						pausescreen = true;
						hitspeedinfoscreen = false;
					}
				
				
				
				GUI.DrawTexture(new Rect(Screen.width*0.1f, Screen.height*0.1f, Screen.width*0.8f, Screen.height*0.8f),info3);

				
				GUI.Box(new Rect(0,0,Screen.width,Screen.height),"");
				GUI.Label(new Rect(Screen.width*0.4f,Screen.height*0.85f,Screen.width*0.8f,Screen.height*0.2f),"75 Freddy Points!",style2);
				
			}
		}
		
	}

	/// <summary>
	/// Runs as a coroutine: it enables the first purchase component found on this object or its
	/// children for two seconds, then disables it. Each purchase starts its own timer, so
	/// overlapping purchases end when the first timer runs out.
	/// </summary>
	IEnumerator Purchase () {
		GetComponentInChildren<purchase>().enabled = true;
		yield return new WaitForSeconds(2);
		GetComponentInChildren<purchase>().enabled = false;
	}
}
