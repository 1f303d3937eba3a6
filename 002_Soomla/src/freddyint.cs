/*
 * Draws the owning player's score and a pause menu with an upgrade shop, three info pages and a
 * sensitivity slider, driven in OnGUI by four screen flags in the same way as foxyint. Pausing and
 * resuming also send buffered RPCs that show or hide the wait object on this player's copies on
 * other clients. While the menu is open, Pauseison and TurnoffPC go to this object and its parents
 * on every pass; resume sends TurnonPC and Pauseisoff once. The static score is restored from
 * PlayerPrefs in Start and saved every Update under the same key as foxyint.
 */
using UnityEngine;
using System.Collections;

public class freddyint : Photon.MonoBehaviour {
    /// <summary>
    /// Static, so all freddyint instances share one score, and it is stored under the same
    /// PlayerPrefs key as foxyint's.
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
    /// Background music object, found by name in Start and toggled by the speaker buttons.
    /// </summary>
    GameObject BK;
    public GameObject part;

    /// <summary>
    /// Slider value, kept in 0 to 100 by the slider and mapped to three sensitivity messages.
    /// </summary>
    public float hSliderValue;

    /// <summary>
    /// regularscreen starts true; pause swaps it for pausescreen, and the Info buttons swap
    /// pausescreen for one info flag.
    /// </summary>
    bool pausescreen;
    bool heartinfoscreen;
    bool speedinfoscreen;
    bool hitspeedinfoscreen;
    bool regularscreen = true;

    /// <summary>
    /// Spawn point for the networked effect created on each purchase.
    /// </summary>
    public Transform spot;
	/// <summary>
	/// Shown on remote copies while this player is paused, through the Paused and NotPaused RPCs.
	/// </summary>
	public GameObject wait;
	
	
	void Start() {
        PlayerPrefs.GetInt("scorepref");
        // Reads the saved score; GetInt returns 0 when the key is missing.
        score = PlayerPrefs.GetInt("scorepref");

        BK = GameObject.Find("BACKGROUNDMUSIC");

    }


    void Update() {

        // Saves on every frame, then clamps. A negative score is therefore written once and
        // corrected on the next Update.
        PlayerPrefs.SetInt("scorepref", score);

        if (score < 0) {
            score = 0;
        }
    }


    void OnGUI() {
		
        // Only the owner's client draws this HUD and sends the pause RPCs.
        if (photonView.isMine) {

            GUI.Label(new Rect(Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "" + score, style);

            if (regularscreen == true) {
                // The pause button is slightly larger and further left than the resume button, at
                // 6% by 12% of the screen.
                if (GUI.Button(new Rect(Screen.width * 0.94f, Screen.height * 0.0014f, Screen.width * 0.06f, Screen.height * 0.12f), "", pause))
                {



                    pausescreen = true;
                    regularscreen = false;
                    heartinfoscreen = false;
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
					// OthersBuffered delivers the call to every other client and keeps it in the
					// room buffer, so players who join later also see the wait object.
					GetComponent<PhotonView>().RPC("Paused", PhotonTargets.OthersBuffered);

				}
            }



            if (pausescreen == true) {

                // Sent on every OnGUI pass while the pause menu is open, not only once when it
                // opens.
                SendMessageUpwards("TurnoffPC");
				SendMessageUpwards("Pauseison");


                // Resume button. Without a click, the weapon camera is switched off on every pass;
                // a click turns it back on, restores the regular view and tells other clients
                // through a buffered NotPaused.
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
                    pausescreen = false;
                    regularscreen = true;
                    heartinfoscreen = false;
					GetComponent<PhotonView>().RPC("NotPaused", PhotonTargets.OthersBuffered);

					SendMessageUpwards("TurnonPC");
					SendMessageUpwards("Pauseisoff");
                }
                else transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = false;

                // Only one speaker button is drawn at a time: speaker deactivates the music while
                // it is active, and speaker2 reactivates it while it is inactive.
                if (BK.active == true && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker, ""))
                {
                    BK.SetActive(false);
                }
                if (BK.active == false && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker2, ""))
                {
                    BK.SetActive(true);
                }





                // Health upgrade costs 25. With a lower score the decline sound plays and return
                // ends the whole OnGUI pass for that event. Example: a score of 40 drops to 15,
                // FreddyHealthup runs, and the cash sound plays.
                if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", healthpowerup))
                {
                    if (score < 25)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score = score - 25;
                    // SendMessage calls the named method on every component of this GameObject.
                    SendMessage("FreddyHealthup");
                    GetComponent<AudioSource>().PlayOneShot(cash);

                    // PhotonNetwork.Instantiate loads the prefab by name and creates it for every
                    // client in the room.
                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);

                    SendMessage("Purchase");
                }

                // Speed upgrade at 100 points; a score of 99 is declined and left unchanged.
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", speedpowerup))
                {

                    if (score < 100)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score = score - 100;

                    SendMessage("FreddySpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);

                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
                    SendMessage("Purchase");
                }

                // Hit-speed upgrade at 75 points; a score of 75 is accepted and drops to 0.
                if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", hitspeedpowerup))
                {

                    if (score < 75)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score = score - 75;

                    SendMessage("FreddyHitSpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);

                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);

                    SendMessage("Purchase");
                }


                // Opens an info page. Because pausescreen becomes false, the camera, Pauseison and
                // TurnoffPC updates stop until the player comes back.
                if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder))
                {

                    GetComponent<AudioSource>().PlayOneShot(click);
                    heartinfoscreen = true;
                    pausescreen = false;
                }


                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder))
                {

                    GetComponent<AudioSource>().PlayOneShot(click);
                    speedinfoscreen = true;
                    pausescreen = false;
                }

                if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.1f), "Info", asder))
                {

                    GetComponent<AudioSource>().PlayOneShot(click);
                    hitspeedinfoscreen = true;
                    pausescreen = false;
                }

                // Chooses a level from the slider: 0 sends Sensitivity1, 1 to 50 sends
                // Sensitivity3 and 51 to 100 sends Sensitivity5. Because the slider is drawn
                // further down, this reads the value from the previous pass.
                if (hSliderValue <= 0) {
                    SendMessage("Sensitivity1");
                }

                else if (hSliderValue <= 50) {
                    SendMessage("Sensitivity3");
                }


                else if (hSliderValue <= 100) {
                    SendMessage("Sensitivity5");
                }

                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.3f), "PowerUps/Upgrades", title);
                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.3f), "Sensitivity", title);
                GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "50 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "100 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "75 Freddy Points!", style2);

                // Values outside 0 to 100 cannot come back from the slider, so the last branch
                // above covers every value above 50.
                hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0.0f, 100.0f, hbackground, hbutton);

                GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0.052f, Screen.width * 0.2f, Screen.height * 0.25f), fredup);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");

            }
            // Info page for the health upgrade; back returns to the pause menu, which has the only
            // resume button.
            if (heartinfoscreen == true) {


                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", back))
                {
                    pausescreen = true;
                    heartinfoscreen = false;
                    GetComponent<AudioSource>().PlayOneShot(clickoff);
                }

                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info1);

                GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.67f, Screen.width * 0.15f, Screen.height * 0.2f), heart);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "25 Freddy Points!", style2);

            }

            // Speed info page, drawn and closed the same way as the health page.
            if (speedinfoscreen == true) {


                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", back))
                {
                    GetComponent<AudioSource>().PlayOneShot(clickoff);
                    pausescreen = true;
                    speedinfoscreen = false;
                }



                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info2);

                GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.635f, Screen.width * 0.15f, Screen.height * 0.2f), run);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "100 Freddy Points!", style2);

            }

            // Hit-speed info page; unlike the other two it draws no icon over the info texture.
            if (hitspeedinfoscreen == true) {


                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", back))
                {
                    GetComponent<AudioSource>().PlayOneShot(clickoff);
                    pausescreen = true;
                    hitspeedinfoscreen = false;
                }



                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info3);


                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "75 Freddy Points!", style2);

            }
        }


    }
    /// <summary>
    /// Runs as a coroutine: it enables the first purchase component found on this object or its
    /// children, waits two seconds, then disables it. Overlapping purchases each start a timer, and
    /// the first to finish switches it off.
    /// </summary>
    IEnumerator Purchase() {
        GetComponentInChildren<purchase>().enabled = true;
        yield return new WaitForSeconds(2);
        GetComponentInChildren<purchase>().enabled = false;
    }
	
	/// <summary>
	/// Called on other clients by the owner's pause click; it shows the wait object on this
	/// player's copy there.
	/// </summary>
	[RPC]
	void Paused(){
		
		wait.SetActive(true);
	
	}
	
	/// <summary>
	/// Called on other clients when the owner resumes; it hides the wait object again.
	/// </summary>
	[RPC]
	void NotPaused(){
		
		wait.SetActive(false);
	
	}
}
