/*
 * Runs the owning player's score display, pause menu and point shop on a Photon-networked player
 * object. The static score is loaded from PlayerPrefs in Start and written back every Update, so
 * spent points persist. OnGUI acts only for the local player's view and moves between the HUD, the
 * pause shop and three info panels by setting and clearing boolean flags. Buying deducts points,
 * sends an upgrade message to this GameObject, spawns an "uppy" object over the network and sends
 * Purchase, which enables a child purchase component for two seconds.
 */
using UnityEngine;
using System.Collections;

public class bbint : Photon.MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every bbint in the scene rather than held per player
	/// object.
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
	private GameObject BK;

	public GameObject part;
	public Transform spot;

	public float hSliderValue;
	private bool pausescreen;
	private bool heartinfoscreen;
	private bool speedinfoscreen;
	private bool hitspeedinfoscreen;
	/// <summary>
	/// Starts true so the first frames show the HUD with its pause button.
	/// </summary>
	private bool regularscreen = true;
	// Use this for initialization
	void Start () {
		PlayerPrefs.GetInt("scorepref");
		score = PlayerPrefs.GetInt("scorepref");
		BK = GameObject.Find ("BACKGROUNDMUSIC");
	}
		
	// Update is called once per frame
	void Update () {
		// Saves before clamping, so a negative score is written once and replaced by 0 on the next
		// frame's save.
		PlayerPrefs.SetInt("scorepref", score);
		if(score < 0)
		{
			score = 0;
		}
	}
		void OnGUI()
		{

		// Only the client that owns this player object draws or reacts to this GUI.
		if(photonView.isMine)
		{
			GUI.Label(new Rect(Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "" + score, style);
			// These messages go out on every OnGUI call, which can run several times per frame,
			// not only when the mode changes.
			if(!regularscreen)
			{
				SendMessageUpwards("Pauseison");
			}

			if(regularscreen)
			{
				SendMessageUpwards("Pauseisoff");
				// On the click pass pausescreen becomes true, so the pause block below runs
				// straight away and turns the weapon camera off again in that same pass.
				if(GUI.Button(new Rect(Screen.width * 0.94f, Screen.height * 0.0014f, Screen.width * 0.06f, Screen.height * 0.12f), string.Empty, pause)) 
				{
					pausescreen = true;
					regularscreen = false;
					heartinfoscreen = false;
					transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled= true; 
				}
			}

			
			if(pausescreen)
			{
				SendMessageUpwards("TurnoffPC");

				if(GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), string.Empty, pause)) 
				{
					transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled= true; 
					pausescreen = false;
					regularscreen = true;
					heartinfoscreen = false;
					SendMessageUpwards("TurnonPC");
					
				}
				else
				{
					// While paused, the weapon camera is switched off on each pass in which the
					// close button is not clicked.
					transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled= false; 
				}
				
				// The speaker texture shows while the music object is active and speaker2 while it
				// is inactive; each click flips the object's active state.
				if(BK.active)
				{
				if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), speaker, string.Empty))
					{
						BK.SetActive(false);
					}
				}
				
				if(BK.active == false)
				{
				if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), speaker2, string.Empty))
					{
						BK.SetActive(true);
					}
				}
				

				
				// Health costs 25 points: with score 30 a purchase leaves 5, while with 24 the
				// decline sound plays and return ends this OnGUI pass before the remaining pause
				// controls are handled.
				if(GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), string.Empty, healthpowerup)) 
					{
					if(score < 25)
					{
						GetComponent<AudioSource>().PlayOneShot(decline);
						return;
					}
					score -= 25;
					SendMessage("BBHealthup");
					GetComponent<AudioSource>().PlayOneShot(cash);
			     	PhotonNetwork.Instantiate ("uppy", spot.transform.position, spot.transform.rotation, 0);
						
						SendMessage("Purchase"); 
					}
					
					// Speed costs 100 points, checked and deducted the same way.
					if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), string.Empty, speedpowerup)) 
					{
					if(score < 100)
					{
						GetComponent<AudioSource>().PlayOneShot(decline);
						return;
					}
						score -= 100;
						SendMessage("BBSpeedup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						PhotonNetwork.Instantiate ("uppy", spot.position, spot.rotation, 0);
				

				
						SendMessage("Purchase"); 
					}
					
				// Hit speed costs 75 points, checked and deducted the same way.
				if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), string.Empty, hitspeedpowerup)) 
					{
					
					if(score < 75)
					{
						GetComponent<AudioSource>().PlayOneShot(decline);
						return;
					}
						score -= 75;
						SendMessage("BBHitSpeedup");
						GetComponent<AudioSource>().PlayOneShot(cash);
						PhotonNetwork.Instantiate ("uppy", spot.position, spot.rotation, 0);
					


					    SendMessage("Purchase"); 
					}


				// Each Info button swaps the pause shop for its panel; regularscreen stays false,
				// so Pauseison keeps being sent.
				if(GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder)) 
				{
					GetComponent<AudioSource>().PlayOneShot(click);
					heartinfoscreen = true;
					pausescreen = false;
				}
				if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder)) 
				{
					GetComponent<AudioSource>().PlayOneShot(click);
					speedinfoscreen = true;
					pausescreen = false;
				}
				
				if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder)) 
				{
					GetComponent<AudioSource>().PlayOneShot(click);
					hitspeedinfoscreen = true;
					pausescreen = false;
				}
				
				// Maps the slider to three messages: 0 sends Sensitivity1, anything above 0 up to
				// 50 (say 30) sends Sensitivity3, and above 50 up to 100 sends Sensitivity5. The
				// value tested is the one set on an earlier pass, because the slider is drawn
				// further down, and the message is sent on every pass.
				if(hSliderValue <= 0)
				{
					SendMessage("Sensitivity1");
				}
				else if(hSliderValue <= 50)
				{
					SendMessage("Sensitivity3");
				}
				else if(hSliderValue <= 100)
				{
					SendMessage("Sensitivity5");
				}
				
				GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height *0.3f), "PowerUps/Upgrades", title);
				GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height *0.3f), "Sensitivity", title);
				
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "50 Freddy Points!", style2);
				GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "100 Freddy Points!", style2);
				GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "75 Freddy Points!", style2);

				// The 0 to 100 range keeps the value inside the thresholds above; the field is
				// public, so its starting value comes from the Inspector.
				hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0.0f, 100.0f, hbackground, hbutton);

					GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.052f, Screen.width * 0.2f, Screen.height * 0.25f), fredup);

					GUI.Box(new Rect(0,0,Screen.width, Screen.height),string.Empty);
				
			}

			if(heartinfoscreen)
			{
				// Back returns to the pause shop rather than the HUD.
				if(GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), string.Empty, back)) 
				{

					pausescreen = true;
					heartinfoscreen = false;
					GetComponent<AudioSource>().PlayOneShot(clickoff);


				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info1);

				GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.67f, Screen.width * 0.15f, Screen.height * 0.2f), heart);

				GUI.Box(new Rect(0,0,Screen.width, Screen.height),string.Empty);

				GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "25 Freddy Points!", style2);
			}
			
			
			
			
			if(speedinfoscreen)
			{
				// Back returns to the pause shop rather than the HUD.
				if(GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), string.Empty, back)) 
				{
					GetComponent<AudioSource>().PlayOneShot(clickoff);
					pausescreen = true;
					speedinfoscreen = false;


				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info2);

				GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.635f, Screen.width * 0.15f, Screen.height * 0.2f), run);
	
				GUI.Box(new Rect(0,0,Screen.width, Screen.height),string.Empty);
				
				GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "100 Freddy Points!", style2);

			}

			if(hitspeedinfoscreen)
			{
				// Back returns to the pause shop rather than the HUD.
				if(GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f , Screen.width * 0.05f , Screen.height * 0.1f), string.Empty, back)) 
				{
					GetComponent<AudioSource>().PlayOneShot(clickoff);
					pausescreen = true;
					hitspeedinfoscreen = false;

				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info3);
				
				GUI.Box(new Rect(0,0,Screen.width, Screen.height),string.Empty);

				GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "75 Freddy Points!", style2);
			}

		}
	}

	/// <summary>
	/// Enables the purchase component found on this object or its children, waits two seconds and
	/// disables it again.
	/// </summary>
	IEnumerator Purchase()
	{
		GetComponentInChildren<purchase>().enabled = true;
		yield return new WaitForSeconds (2);
		GetComponentInChildren<purchase>().enabled = false;
	}
}
