/*
 * Shows the owning player's score and a pause menu where points buy three upgrades, switch
 * background music on or off and set a sensitivity level. The score is a static int loaded from
 * PlayerPrefs in Start and written back every Update, so all instances of this class share and
 * keep one value. OnGUI moves between normal play, the upgrade menu and three info pages using a
 * few bool flags. A purchase deducts points, sends a message to this GameObject, spawns the
 * networked "uppy" object at spot and sends Purchase, which runs a two-second enable of the child
 * purchase component.
 */
using UnityEngine;
using System.Collections;

public class mangleint : Photon.MonoBehaviour {
	/// <summary>
	/// Static, so every instance of this class reads and changes the same value; Start reloads it
	/// from the "scorepref" key.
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
	/// Slider position from 0 to 100; public, so its starting value comes from the Inspector.
	/// </summary>
	public float hSliderValue;

	/// <summary>
	/// Menu state: regularscreen during normal play, pausescreen while the upgrade menu shows, and
	/// one of the three info flags below while an info page replaces the menu.
	/// </summary>
	private bool pausescreen;
	private bool regularscreen = true;
	private GameObject BK;

	public GameObject part;
	public Transform spot;
	public Transform spot2;
	private bool heartinfoscreen;
	private bool speedinfoscreen;
	private bool hitspeedinfoscreen;

	// Use this for initialization
	void Start () {

		PlayerPrefs.GetInt("scorepref");
		// GetInt returns 0 when the key has never been stored.
		score = PlayerPrefs.GetInt("scorepref");
		BK = GameObject.Find("BACKGROUNDMUSIC");
	}
	
	// Update is called once per frame
	void Update () {
		// Saves the shared score each frame, so purchases and gains persist without a separate
		// save step.
		PlayerPrefs.SetInt("scorepref", score);

		if(score<0)
		{
			score = 0;
		}
	}
	void OnGUI()
		
	{
		// Only the client that owns this PhotonView draws any of this UI.
		if (photonView.isMine) {

						GUI.Label (new Rect (Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "" + score, style);

			// These messages go up the hierarchy on every GUI pass, not only when the state
			// changes.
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
				
				
				
				// Sent on every pass while the menu is open; the close button sends TurnonPC when
				// it is clicked.
				gameObject.SendMessageUpwards("TurnoffPC");
				if (GUI.Button (new Rect (Screen.width * 0.95f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), "", pause)) {
					transform.FindChild ("WeaponCamera").GetComponent<Camera>().enabled = true;
					pausescreen = false;
					regularscreen = true;
					heartinfoscreen = false;
					gameObject.SendMessageUpwards("TurnonPC");
				}else{
					// The weapon camera stays off on each pass where close was not clicked.
					transform.FindChild ("WeaponCamera").GetComponent<Camera>().enabled = false; 
				}
				
				// The && short-circuits, so only the speaker button that matches the music's
				// current state is drawn at this shared spot.
				if (BK.active && GUI.Button (new Rect (Screen.width * 0.9f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), speaker,string.Empty)) {
					BK.SetActive(false);
				}
				
				if (BK.active == false && GUI.Button (new Rect (Screen.width * 0.9f , Screen.height * 0.001f, Screen.width * 0.05f , Screen.height * 0.1f), speaker2,string.Empty)) {
					BK.SetActive(true);
				}
				
				// Health costs 25 points: a score of 30 becomes 5 and the upgrade goes through,
				// while 20 only plays the decline sound.
				if (GUI.Button (new Rect (Screen.width * 0.15f , Screen.height * 0.45f, Screen.width * 0.15f , Screen.height * 0.2f), "", healthpowerup)) {
					
					
					if(score<25)
					{
						GetComponent<AudioSource>().PlayOneShot(decline);
						// Ends this OnGUI pass early, so the rest of the menu is not drawn until
						// the next pass.
						return;
					}else{
					
					score -= 25;
					
					// The upgrade itself is left to whatever handles MangleHealthup on this
					// GameObject; this class only takes the points.
					gameObject.SendMessage("MangleHealthup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						PhotonNetwork.Instantiate("uppy",spot.transform.position,spot.transform.rotation,0);
						gameObject.SendMessage("Purchase");
					}
				}
				
				// Speed costs 100: with 80 points this is declined, though the 75-point upgrade
				// would succeed and leave 5.
				if (GUI.Button (new Rect (Screen.width * 0.4f , Screen.height * 0.45f, Screen.width * 0.15f , Screen.height * 0.2f), "", speedpowerup)) {
					
					if(score<100)
					{
						GetComponent<AudioSource>().PlayOneShot(decline);
						return;
					}else{
					
					score -= 100;
					
					
					gameObject.SendMessage("MangleSpeedup");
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
					
					
					gameObject.SendMessage("MangleHitSpeedup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						PhotonNetwork.Instantiate("uppy",spot.position,spot.rotation,0);
						gameObject.SendMessage("Purchase");
					}
				}

				// Each Info button hides the menu and opens its page; regularscreen stays false,
				// so Pauseison keeps being sent.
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

				
				
				// A value of 0 sends Sensitivity1, above 0 up to 50 (for example 30) sends
				// Sensitivity3, and above 50 sends Sensitivity5. The value read here is the one
				// stored on the previous pass, because the slider is drawn further down, and a
				// message is sent on every pass.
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
				
				hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0.0f, 100.0f,hbackground,hbutton);
			GUI.DrawTexture(new Rect(Screen.width*0f,Screen.height*0.052f,Screen.width*0.2f,Screen.height*0.25f),fredup,ScaleMode.StretchToFill);
				
				GUI.Box (new Rect (0, 0, Screen.width, Screen.height),"");
			}
			// Each back button reopens the menu by setting pausescreen and clearing only its own
			// page flag.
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
	/// Turns the child purchase component on, waits two seconds of scaled game time, then turns it
	/// off.
	/// </summary>
	IEnumerator Purchase() 
	{ 
		
		GetComponentInChildren<purchase>().enabled = true; 
		yield return new WaitForSeconds(2); 
		GetComponentInChildren<purchase>().enabled = false; 
	}
	
}
