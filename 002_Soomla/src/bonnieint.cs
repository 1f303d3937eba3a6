/*
 * Draws a pause and upgrade-shop overlay for the locally owned networked player, and keeps a point
 * score that lasts between sessions. Start loads the score from PlayerPrefs and finds the
 * background music object, and Update writes the score back every frame. OnGUI switches between
 * views using the screen flags. The regular view shows the score and a pause button. The pause
 * view sells three upgrades, toggles music and sets sensitivity. Each info view returns to the
 * pause view. A purchase deducts points, messages this object's components, spawns a networked
 * effect and, through Purchase, briefly enables a child purchase component.
 */
using UnityEngine;
using System.Collections;

public class bonnieint : Photon.MonoBehaviour
{

    /// <summary>
    /// Static, so every instance of this class in the process shares one value. It is saved under
    /// the same "scorepref" key that chicaint uses.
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
    /// Found by name in Start. The pause view's speaker buttons turn it on and off.
    /// </summary>
    GameObject BK;
    public GameObject part;
    public Transform spot;
    public Transform spot2;
    /// <summary>
    /// Written by the pause view's slider, which runs from 0 to 100, and mapped to one of three
    /// sensitivity messages.
    /// </summary>
    public float hSliderValue;

    /// <summary>
    /// Buttons in OnGUI move between these flags. regularscreen starts true, so the first passes
    /// show the normal view.
    /// </summary>
    bool pausescreen;
    bool heartinfoscreen;
    bool speedinfoscreen;
    bool hitspeedinfoscreen;
    bool regularscreen = true;

    void Start()
    {
        PlayerPrefs.GetInt("scorepref");
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a first run starts at
        // 0 points.
        score = PlayerPrefs.GetInt("scorepref");
        // GameObject.Find only returns active objects, so the music object must be active in the
        // scene when Start runs.
        BK = GameObject.Find("BACKGROUNDMUSIC");
    }
    void Update()
    {
        // Saved every frame, so the deduction from a purchase is stored on the next Update.
        PlayerPrefs.SetInt("scorepref", score);
        if (score < 0)
        {
            score = 0;
        }
    }

    void OnGUI()
    {

        // Only the client that owns this networked object draws the overlay; other players' copies
        // draw nothing.
        if (photonView.isMine)
        {
            // Rectangles are fractions of the screen size. On a 1000 by 500 screen this label
            // starts at x 950, y 450.
            GUI.Label(new Rect(Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.05f), "" + score, style);

            if (!regularscreen)
            {
                // Sent on every OnGUI pass to this object and its ancestors for as long as a pause
                // or info view is open.
                SendMessageUpwards("Pauseison");
            }
            if (regularscreen)
            {
                SendMessageUpwards("Pauseisoff");
                // Opens the pause view. The weapon camera is enabled here, but the pause branch
                // below disables it on each pass where its own button is not clicked.
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    pausescreen = true;
                    regularscreen = false;
                    heartinfoscreen = false;
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
                }
            }
            if (pausescreen)
            {
                // Repeated on every pass while the pause view is shown.
                SendMessageUpwards("TurnoffPC");

                // Uses the same rectangle as the opening button, so the same spot closes the pause
                // view. Closing enables the camera again and sends TurnonPC.
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
                    pausescreen = false;
                    regularscreen = true;
                    heartinfoscreen = false;
                    SendMessageUpwards("TurnonPC");
                }
                else
                {
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = false;
                }

                // The two speaker buttons share one rectangle. Which one is drawn depends on
                // whether the music object is active: speaker while it plays, speaker2 while it is
                // off.
                if (BK.active && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker, ""))
                {
                    BK.SetActive(false);
                }
                if (!BK.active && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker2, ""))
                {
                    BK.SetActive(true);
                }

                // The health upgrade costs 25. With a score of 80, the check passes, the score
                // drops to 55 and BonnieHealthup is sent to this object's components.
                if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", healthpowerup))
                {
                    if (score < 25)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        // Returning leaves OnGUI, so none of the controls below are drawn for this
                        // pass.
                        return;
                    }
                    score -= 25;
                    SendMessage("BonnieHealthup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    // PhotonNetwork.Instantiate loads the "uppy" prefab by name and creates it for
                    // every client in the room at the spot transform.
                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
                    SendMessage("Purchase");
                }
                // The speed upgrade costs 100. A score of 80 is declined here and stays 80.
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", speedpowerup))
                {
                    if (score < 100)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score -= 100;
                    SendMessage("BonnieSpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    PhotonNetwork.Instantiate("uppy", spot.position, spot.rotation, 0);
                    SendMessage("Purchase");
                }
                // The hit speed upgrade costs 75. A score of 80 passes and leaves 5.
                if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", hitspeedpowerup))
                {
                    if (score < 75)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score -= 75;
                    SendMessage("BonnieHitSpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    PhotonNetwork.Instantiate("uppy", spot.position, spot.rotation, 0);
                    SendMessage("Purchase");
                }

                // Each Info button sits under its upgrade and swaps the pause view for that
                // upgrade's info view.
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
                // Reads the value left by the slider on the previous pass, because the slider is
                // drawn further down. For example, 0 sends Sensitivity1, 30 sends Sensitivity3 and
                // 75 sends Sensitivity5. The message is sent on every pass while paused.
                if (hSliderValue <= 0)
                {
                    SendMessage("Sensitivity1");
                }
                else if (hSliderValue <= 50)
                {
                    SendMessage("Sensitivity3");
                }
                else if (hSliderValue <= 100)
                {
                    SendMessage("Sensitivity5");
                }


                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.3f), "PowerUps/Upgrades", title);
                GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.4f, Screen.height * 0.3f), "Sensitivity", title);
                // These price labels repeat the costs checked above, so a price change needs both
                // places edited.
                GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "25 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "100 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "75 Freddy Points!", style2);

                hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0, 100, hbackground, hbutton);
      

                GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.052f, Screen.width * 0.2f, Screen.height * 0.25f), fredup);
                // Drawn last, covering the whole screen on top of the pause view's controls.
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
            }

            // The back button sits where the pause button was and reopens the pause view.
            if (heartinfoscreen)
            {
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", back))
                {
                    pausescreen = true;
                    heartinfoscreen = false;
                    GetComponent<AudioSource>().PlayOneShot(clickoff);
                }

                GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), info1);
                // Placed over the lower middle of the full-size info1 texture.
                GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.67f, Screen.width * 0.15f, Screen.height * 0.2f), heart);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.85f, Screen.width * 0.8f, Screen.height * 0.2f), "25 Freddy Points!", style2);
            }
            // Speed upgrade info, laid out like the heart view but with the run icon.
            if (speedinfoscreen)
            {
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

            // Hit speed upgrade info: the info3 texture and its price, with no extra icon.
            if (hitspeedinfoscreen)
            {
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
    /// Finds the first purchase component on this object or its children, enables it, waits two
    /// seconds of scaled game time, then disables it.
    /// </summary>
    IEnumerator Purchase()
    {
        GetComponentInChildren<purchase>().enabled = true;
        yield return new WaitForSeconds(2);
        GetComponentInChildren<purchase>().enabled = false;
    }
}
