/*
 * Draws the owning player's score and a pause menu in which points buy health, speed and hit-speed
 * upgrades, the background music can be muted, and a sensitivity level can be set. The score is a
 * static int read from the "scorepref" PlayerPrefs key in Start and saved each Update, so all
 * instances of this class share one value. OnGUI switches between normal play, the upgrade menu
 * and three info pages through bool flags. Each purchase subtracts its price, messages this
 * GameObject with the matching upgrade, spawns "uppy" over the network at spot and sends Purchase
 * to enable the child purchase component briefly.
 */
using UnityEngine;
using System.Collections;

public class marionetteint : Photon.MonoBehaviour {
	/// <summary>
	/// One value shared by every instance of this class and stored under "scorepref".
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
	/// Kept between passes and clamped by the slider to 0 to 100; its starting value comes from the
	/// Inspector.
	/// </summary>
	public float hSliderValue;

	
	/// <summary>
	/// While true, the upgrade menu is drawn; opening an info page clears it and the page's back
	/// button sets it again.
	/// </summary>
	private bool pausescreen;
	private bool regularscreen = true;
	/// <summary>
	/// Found by name in Start; the speaker buttons show or hide it.
	/// </summary>
	private GameObject BK;
	
	public GameObject part;
	/// <summary>
	/// Every purchase spawns its networked "uppy" object at this transform's position and rotation.
	/// </summary>
	public Transform spot;
	private bool heartinfoscreen;
	private bool speedinfoscreen;
	private bool hitspeedinfoscreen;
	
	// Use this for initialization
	void Start () {
		
		PlayerPrefs.GetInt("scorepref");
		score = PlayerPrefs.GetInt("scorepref");
		BK = GameObject.Find("BACKGROUNDMUSIC");
	}
	
	// Update is called once per frame
	void Update () {
		// Saving on every frame means no separate save step is needed when points change.
		PlayerPrefs.SetInt("scorepref", score);
		
		if(score<0)
		{
			score = 0;
		}
	}
	void OnGUI()
		
	{
		// Clients that do not own this PhotonView draw nothing here.
		if (photonView.isMine) {
		
		GUI.Label (new Rect (Screen.width * 0.95f , Screen.height * 0.9f, Screen.width * 0.2f , Screen.height * 0.1f), "" + score, style);
		
		// Sent on every GUI pass, so whatever receives these messages is told the current state
		// continuously.
		if (regularscreen == false)
		{
			gameObject.SendMessageUpwards("Pauseison");
			
		}
		if (regularscreen == true){
			
			gameObject.SendMessageUpwards("Pauseisoff");
			if (GUI.Button (new Rect (Screen.width * 0.94f , Screen.height * 0.0014f, Screen.width * 0.06f , Screen.height * 0.12f), "", pause)) {
				
				
				pausescreen = true;
				regularscreen = false;
				heartinfoscreen = false;
				transform.FindChild ("WeaponCamera").GetComponent<Camera>().enabled = true; 		
			}
			
		}
		
		
		if (pausescreen == true){
			
			
			
			// Repeated on each pass while the menu stays open; TurnonPC goes out when close is
			// clicked.
			gameObject.SendMessageUpwards("TurnoffPC");
			if (GUI.Button (new Rect (Screen.width * 0.95f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), "", pause)) {
				transform.FindChild ("WeaponCamera").GetComponent<Camera>().enabled = true;
				pausescreen = false;
				regularscreen = true;
				heartinfoscreen = false;
				gameObject.SendMessageUpwards("TurnonPC");
			}else{
				// The weapon camera is switched off on every pass in which close was not clicked.
				transform.FindChild ("WeaponCamera").GetComponent<Camera>().enabled = false; 
			}
			
			// Because of the short-circuit, only one of the two speaker buttons exists at a time,
			// picked by whether the music object is active.
			if (BK.active && GUI.Button (new Rect (Screen.width * 0.9f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), speaker,string.Empty)) {
				BK.SetActive(false);
			}
			
			if (BK.active == false && GUI.Button (new Rect (Screen.width * 0.9f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), speaker2,string.Empty)) {
				BK.SetActive(true);
			}
			
			// Health costs 25: with 40 points the score drops to 15 and the upgrade applies; with
			// 10 the decline sound plays.
			if (GUI.Button (new Rect (Screen.width * 0.15f , Screen.height * 0.45f, Screen.width * 0.15f , Screen.height * 0.2f), "", healthpowerup)) {
				
				
				if(score<25)
				{
					GetComponent<AudioSource>().PlayOneShot(decline);
					// Leaves OnGUI, so nothing further in the menu is drawn on this pass.
					return;
				}else{
					
					score -= 25;
					
					// The upgrade effect comes from whatever handles MarionetteHealthup on this
					// GameObject.
					gameObject.SendMessage("MarionetteHealthup");
					GetComponent<AudioSource>().PlayOneShot(cash);
					PhotonNetwork.Instantiate("uppy",spot.transform.position,spot.transform.rotation,0);
					gameObject.SendMessage("Purchase");
				}
			}
			
			// Speed costs 100 and hit speed 75, so a score of 90 can buy hit speed, leaving 15,
			// but not speed.
			if (GUI.Button (new Rect (Screen.width * 0.4f , Screen.height * 0.45f, Screen.width * 0.15f , Screen.height * 0.2f), "", speedpowerup)) {
				
				if(score<100)
				{
					GetComponent<AudioSource>().PlayOneShot(decline);
					return;
				}else{
					
					score -= 100;
					
					
					gameObject.SendMessage("MarionetteSpeedup");
					GetComponent<AudioSource>().PlayOneShot(cash);
					PhotonNetwork.Instantiate("uppy",spot.position,spot.rotation,0);
					gameObject.SendMessage("Purchase");
				}
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.65f , Screen.height * 0.45f, Screen.width * 0.15f , Screen.height * 0.2f), "", hitspeedpowerup)) {
				
				if(score<75)
				{
					GetComponent<AudioSource>().PlayOneShot(decline);
					return;
				}else{
					
					score -= 75;
					
					
					gameObject.SendMessage("MarionetteHitSpeedup");
					GetComponent<AudioSource>().PlayOneShot(cash);
					PhotonNetwork.Instantiate("uppy",spot.position,spot.rotation,0);
					gameObject.SendMessage("Purchase");
				}
			}
			
			// Swaps the menu for the matching info page while regularscreen stays false, so the
			// game stays paused.
			if (GUI.Button (new Rect (Screen.width * 0.15f , Screen.height * 0.65f, Screen.width * 0.15f , Screen.height * 0.1f), "Info", asder)) {
				
				GetComponent<AudioSource>().PlayOneShot(click);
				heartinfoscreen = true;
				pausescreen = false;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f , Screen.height * 0.65f, Screen.width * 0.15f , Screen.height * 0.1f), "Info", asder)) {
				
				GetComponent<AudioSource>().PlayOneShot(click);
				speedinfoscreen = true;
				pausescreen = false;
			}
			if (GUI.Button (new Rect (Screen.width * 0.65f , Screen.height * 0.65f, Screen.width * 0.15f , Screen.height * 0.1f), "Info", asder)) {
				
				GetComponent<AudioSource>().PlayOneShot(click);
				hitspeedinfoscreen = true;
				pausescreen = false;
			}
			
			
			
			// Picks one of three levels: exactly 0 gives Sensitivity1, up to 50 gives
			// Sensitivity3, and above 50 up to 100 gives Sensitivity5 (for example 75). The value
			// comes from the previous pass, because the slider is drawn below, and a message goes
			// out on every pass.
			if (hSliderValue <= 0.0f) {
				gameObject.SendMessage("Sensitivity1");
				
			}
			else if (hSliderValue <= 50.0f) {
				gameObject.SendMessage("Sensitivity3");
				
			}
			else if (hSliderValue <= 100.0f) {
				gameObject.SendMessage("Sensitivity5");
				
			}
			
			GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.3f), "PowerUps/Upgrades", title);
			
			
			
			GUI.Label (new Rect (Screen.width * 0.3f , Screen.height * 0.8f, Screen.width * 0.4f , Screen.height * 0.3f), "Sensitivity", title);
			
			GUI.Label (new Rect (Screen.width * 0.15f , Screen.height * 0.4f, Screen.width * 0.15f , Screen.height * 0.2f), "25 Freddy Points!", style2);
			
			GUI.Label (new Rect (Screen.width * 0.4f , Screen.height * 0.4f, Screen.width * 0.15f , Screen.height * 0.2f), "100 Freddy Points!", style2);
			
			GUI.Label (new Rect (Screen.width * 0.65f , Screen.height * 0.4f, Screen.width * 0.15f , Screen.height * 0.2f), "75 Freddy Points!", style2);
			
			// The returned value is stored, so the next pass sends the sensitivity that matches
			// it.
			hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0.0f, 100.0f,hbackground,hbutton);
			GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.052f,Screen.width*0.2f,Screen.height*0.25f),fredup,ScaleMode.StretchToFill);
			
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height),"");
			}
			// Info pages are drawn after the menu block; their back buttons set pausescreen again
			// and clear only their own flag.
			if(heartinfoscreen == true)
			{
				if (GUI.Button (new Rect (Screen.width * 0.95f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), "", back)) {
					
					pausescreen = true;
					heartinfoscreen = false;
					GetComponent<AudioSource>().PlayOneShot(clickoff);
				}
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f),info1,ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(Screen.width*0.45f,Screen.height*0.67f,Screen.width*0.15f,Screen.height*0.2f),heart,ScaleMode.StretchToFill);
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height),"");
				GUI.Label (new Rect (Screen.width * 0.4f , Screen.height * 0.85f, Screen.width * 0.8f , Screen.height * 0.2f), "25 Freddy Points!", style2);
			}
			if(speedinfoscreen == true)
			{
				if (GUI.Button (new Rect (Screen.width * 0.95f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), "", back)) {
					
					GetComponent<AudioSource>().PlayOneShot(clickoff);
					pausescreen = true;
					speedinfoscreen = false;
				}
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f),info2,ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(Screen.width*0.45f,Screen.height*0.635f,Screen.width*0.15f,Screen.height*0.2f),run,ScaleMode.StretchToFill);
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height),"");
				GUI.Label (new Rect (Screen.width * 0.4f , Screen.height * 0.85f, Screen.width * 0.8f , Screen.height * 0.2f), "100 Freddy Points!", style2);
				
			}
			if(hitspeedinfoscreen == true){
				if (GUI.Button (new Rect (Screen.width * 0.95f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), "", back)) {
					
					GetComponent<AudioSource>().PlayOneShot(clickoff);
					pausescreen = true;
					hitspeedinfoscreen = false;
				}
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f),info3,ScaleMode.StretchToFill);
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height),"");
				GUI.Label (new Rect (Screen.width * 0.4f , Screen.height * 0.85f, Screen.width * 0.8f , Screen.height * 0.2f), "75 Freddy Points!", style2);
			}
			}
	}
	
	/// <summary>
	/// Enables the child purchase component, waits two seconds of scaled time, then disables it.
	/// </summary>
	IEnumerator Purchase() 
	{ 
		
		GetComponentInChildren<purchase>().enabled = true; 
		yield return new WaitForSeconds(2); 
		GetComponentInChildren<purchase>().enabled = false; 
	}
	
}
