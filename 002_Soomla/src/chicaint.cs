/*
 * Draws the same pause and upgrade-shop overlay as bonnieint, for the locally owned networked
 * player, keeping a persistent score in PlayerPrefs. It also tells other clients when this player
 * pauses. Opening the pause view sends a buffered Paused RPC, and closing it sends NotPaused.
 * Those RPCs show or hide the wait object on the other clients' copies. OnGUI's view flags, the
 * three priced upgrades, the music toggle, the sensitivity slider and the timed Purchase coroutine
 * work as they do in bonnieint.
 */
using UnityEngine;
using System.Collections;

public class chicaint : Photon.MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances of this class. It is saved under "scorepref", the
    /// same key bonnieint reads and writes.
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
    /// Found by name in Start. The speaker buttons toggle its active state.
    /// </summary>
    GameObject BK;
    public GameObject part;
    public Transform spot;
    public Transform spot2;
    /// <summary>
    /// Slider value from 0 to 100, turned into one of three sensitivity messages while paused.
    /// </summary>
    public float hSliderValue;
    /// <summary>
    /// Shown on remote copies of this player by the Paused RPC and hidden by NotPaused.
    /// </summary>
    public GameObject wait;

    /// <summary>
    /// Buttons in OnGUI move between these view flags. regularscreen starts true, so the normal
    /// view shows first.
    /// </summary>
    bool pausescreen;
    bool heartinfoscreen;
    bool speedinfoscreen;
    bool hitspeedinfoscreen;
    bool regularscreen = true;

    void Start()
    {
        PlayerPrefs.GetInt("scorepref");
        // Reads 0 when nothing has been saved yet.
        score = PlayerPrefs.GetInt("scorepref");
        // Only finds an active object, so the music object must be active when Start runs.
        BK = GameObject.Find("BACKGROUNDMUSIC");
    }
    void Update()
    {
        // Writing every frame keeps the saved score in step with purchases.
        PlayerPrefs.SetInt("scorepref", score);
        if (score < 0)
        {
            score = 0;
        }
    }

    void OnGUI()
    {

        // Only the owning client draws this overlay and sends the pause RPCs.
        if (photonView.isMine)
        {
            GUI.Label(new Rect(Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.05f), "" + score, style);

            if (regularscreen)
            {
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    pausescreen = true;
                    regularscreen = false;
                    heartinfoscreen = false;
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;

                    // OthersBuffered runs Paused on every other client and keeps the call in the
                    // room's buffer, so players who join later also run it.
                    GetComponent<PhotonView>().RPC("Paused", PhotonTargets.OthersBuffered);
                }
            }
            if (pausescreen)
            {
                // Sent on every pass while the pause view is open.
                SendMessageUpwards("TurnoffPC");

                // Same rectangle as the opening pause button. Closing restores the regular view,
                // re-enables the camera and sends a buffered NotPaused to the other clients.
                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = true;
                    pausescreen = false;
                    regularscreen = true;
                    heartinfoscreen = false;
                    SendMessageUpwards("TurnonPC");
                    GetComponent<PhotonView>().RPC("NotPaused", PhotonTargets.OthersBuffered);
                }
                else
                {
                    // Keeps the weapon camera off on each paused pass where the close button is
                    // not clicked.
                    transform.FindChild("WeaponCamera").GetComponent<Camera>().enabled = false;
                }

                // The two buttons share one rectangle, and the music object's active state picks
                // which icon is drawn.
                if (BK.active && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker, ""))
                {
                    BK.SetActive(false);
                }
                if (!BK.active && GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), speaker2, ""))
                {
                    BK.SetActive(true);
                }

                // Costs 25. With a score of 30, the score becomes 5 and ChicaHealthup is sent.
                if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", healthpowerup))
                {
                    if (score < 25)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        // Leaves OnGUI at once, so the remaining controls are skipped for this
                        // pass.
                        return;
                    }
                    score -= 25;
                    SendMessage("ChicaHealthup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    // Spawns the networked "uppy" prefab at spot for every client in the room.
                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
                    SendMessage("Purchase");
                }
                // Costs 100. A score of 99 is declined and left unchanged.
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", speedpowerup))
                {
                    if (score < 100)
                    {
                         GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score -= 100;
                    SendMessage("ChicaSpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
                   SendMessage("Purchase");
                }
                // Costs 75. A score of 100 passes and leaves 25.
                if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", hitspeedpowerup))
                {
                    if (score < 75)
                    {
                        GetComponent<AudioSource>().PlayOneShot(decline);
                        return;
                    }
                    score -= 75;
                    SendMessage("ChicaHitSpeedup");
                    GetComponent<AudioSource>().PlayOneShot(cash);
                    PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);
                    SendMessage("Purchase");
                }

                // Info buttons replace the pause view with the matching info view.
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
                // Uses the previous pass's slider value. For example, 0 gives Sensitivity1, 50
                // gives Sensitivity3 and 51 gives Sensitivity5.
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
                // Price text repeated from the checks above; keep the two in step.
                GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "25 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "100 Freddy Points!", style2);
                GUI.Label(new Rect(Screen.width * 0.65f, Screen.height * 0.4f, Screen.width * 0.15f, Screen.height * 0.2f), "75 Freddy Points!", style2);

                hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0, 100, hbackground, hbutton);
        

                GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.052f, Screen.width * 0.2f, Screen.height * 0.25f), fredup);
                // A full-screen box drawn after the pause view's controls.
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
            }

            // The back button reopens the pause view and plays clickoff.
            if (heartinfoscreen)
            {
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
            // Speed info view, with the run icon over the info2 texture.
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

            // Hit speed info view, showing the info3 texture and its price only.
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
    /// Enables the first purchase component found on this object or its children for two seconds of
    /// scaled game time, then disables it.
    /// </summary>
    IEnumerator Purchase()
    {
        GetComponentInChildren<purchase>().enabled = true;
        yield return new WaitForSeconds(2);
        GetComponentInChildren<purchase>().enabled = false;
    }

    /// <summary>
    /// Runs on remote clients after the owner pauses, showing wait on this player's copy there.
    /// </summary>
    [RPC]
    void Paused()
    {
        wait.SetActive(true);
    }
    /// <summary>
    /// Runs on remote clients after the owner closes the pause view, hiding wait again.
    /// </summary>
    [RPC]
    void NotPaused()
    {
        wait.SetActive(false);
    }
}
