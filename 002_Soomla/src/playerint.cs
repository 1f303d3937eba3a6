/*
 * Points are read from PlayerPrefs once in Start and written back every frame, so the static score
 * carries over between sessions. OnGUI draws only for the owning client. Its pause button swaps
 * the two screen flags and tells other clients by buffered RPC. While paused it shows three
 * purchase buttons and a slider that picks one of three sensitivity messages. Buy takes the price
 * from score, sends the upgrade message to this object and spawns a networked prefab at spot. The
 * Paused and NotPaused RPCs repeat the pause message on remote copies.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The guard's points HUD, pause overlay and upgrade shop, for the locally owned player. Its
/// purchases and pause go to PlayerPowerUp's receivers.
/// </summary>
public class playerint : Photon.MonoBehaviour {
    /// <summary>
    /// Static, shared by every playerint in the process; Score adds to it for a guard's kill and
    /// takes from it for a death. Saved under "scorepref" like the other characters' points.
    /// </summary>
    public static int score;
    public GUIStyle style;
    public GUIStyle title;
    public GUIStyle pause;
    public GUIStyle healthpowerup;
    public GUIStyle speedpowerup;
    public GUIStyle hitspeedpowerup;
    public GUIStyle hbackground;
    public GUIStyle hbutton;
    public AudioClip cash;
    public AudioClip decline;
    public Transform spot;

    /// <summary>
    /// Ranges from 0 to 100 through the slider in OnGUI. It is read before the slider is drawn, so
    /// the sensitivity message uses the value from the previous GUI pass.
    /// </summary>
    public float hSliderValue;

    /// <summary>
    /// pausescreen and regularscreen are kept opposite; each button click flips both.
    /// </summary>
    bool pausescreen;
    bool regularscreen = true;

    void Start() {
        score = PlayerPrefs.GetInt("scorepref");
    }

    void Update() {
        // The save comes before the clamp below, so a negative score is written once and replaced
        // by 0 on the next frame's save.
        PlayerPrefs.SetInt("scorepref", score);

        if (score < 0) {
            score = 0;
        }
    }

    void OnGUI() {

        // Remote copies of this character draw nothing, so only the owner sees and spends its
        // points.
        if (photonView.isMine) {

            GUI.Label(new Rect(Screen.width * 0.95f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "" + score, style);

            if (regularscreen == true) {
                if (GUI.Button(new Rect(Screen.width * 0.94f, Screen.height * 0.0014f, Screen.width * 0.06f, Screen.height * 0.12f), "", pause))
                {
                    pausescreen = true;
                    regularscreen = false;
                    // OthersBuffered keeps the call for clients that join later, so they also get
                    // the pause state. The owner does not receive it and handles the pause locally
                    // below.
                    GetComponent<PhotonView>().RPC("Paused", PhotonTargets.OthersBuffered);
                }
            }

            if (pausescreen == true) {

                // These are sent on every OnGUI pass while the shop is open, not once per click.
                SendMessageUpwards("TurnoffPC");
                SendMessageUpwards("Pauseison");

                if (GUI.Button(new Rect(Screen.width * 0.95f, Screen.height * 0.001f, Screen.width * 0.05f, Screen.height * 0.1f), "", pause))
                {
                    pausescreen = false;
                    regularscreen = true;
                    GetComponent<PhotonView>().RPC("NotPaused", PhotonTargets.OthersBuffered);

                    SendMessageUpwards("TurnonPC");
                    SendMessageUpwards("Pauseisoff");
                }

                // Health costs 25 points, speed 100 and attack speed 75; short of that, the
                // decline sound plays and nothing is bought.
                if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", healthpowerup))
                {
                    Buy(25, "Healthup");
                }

                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", speedpowerup))
                {
                    Buy(100, "Speedup");
                }

                if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.45f, Screen.width * 0.15f, Screen.height * 0.2f), "", hitspeedpowerup))
                {
                    Buy(75, "HitSpeedup");
                }

                // There are three bands: 0 or below gives Sensitivity1, up to 50 gives
                // Sensitivity3, up to 100 gives Sensitivity5. For example, 30 sends Sensitivity3
                // and 75 sends Sensitivity5.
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

                hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width * 0.25f, Screen.height * 0.9f, Screen.width * 0.5f, Screen.height * 0.1f), hSliderValue, 0.0f, 100.0f, hbackground, hbutton);

                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
            }
        }
    }

    void Buy(int price, string upgrade) {
        // For example, with 80 points the 100-point speed upgrade is declined and nothing changes,
        // while health at 25 leaves 55.
        if (score < price)
        {
            GetComponent<AudioSource>().PlayOneShot(decline);
            return;
        }
        score = score - price;
        // SendMessage reaches only components on this object, not its parents, unlike the
        // SendMessageUpwards calls used for pausing.
        SendMessage(upgrade);
        GetComponent<AudioSource>().PlayOneShot(cash);

        // The "uppy" prefab is created over the network at spot's position and rotation, so every
        // client in the room gets it.
        PhotonNetwork.Instantiate("uppy", spot.transform.position, spot.transform.rotation, 0);

        SendMessage("Purchase");
    }

    IEnumerator Purchase() {
        // The purchase component found in this object's children is switched on for two seconds,
        // then off.
        GetComponentInChildren<purchase>().enabled = true;
        yield return new WaitForSeconds(2);
        GetComponentInChildren<purchase>().enabled = false;
    }

    /// <summary>
    /// This runs on the other clients' copies. It only relays the pause message upward and does not
    /// open the shop there.
    /// </summary>
    [RPC]
    void Paused() {
        SendMessageUpwards("Pauseison");
    }

    [RPC]
    void NotPaused() {
        SendMessageUpwards("Pauseisoff");
    }
}
