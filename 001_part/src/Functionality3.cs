/*
 * Runs a timed scare sequence as a Unity component. Start caches the renderer on gm and launches
 * the Action coroutine. Action waits fixed intervals, raises VentError, ADError and WireError, and
 * then rechecks them after a delay. Depending on whether each error is still set and which
 * location flag is true, it activates objects and plays sounds, and at the end it starts Fire.
 * OnGUI reacts to each raised error once, gated by the runonce counters, while VentFix, ADFix and
 * WireFix clear the errors and reset those counters so a later raise is shown again. OnGUI also
 * draws overlay textures and a fade layer whose direction BeginFade sets; FadeNextScene uses that
 * fade before loading "2End".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Functionality3 : MonoBehaviour {
    /// <summary>
    /// Action reads these three location flags to choose its branches. They are not exclusive: if
    /// several are true, every matching block runs in turn, and their waits add up.
    /// </summary>
    public bool InRoom = true;
    public bool InHallway;
    public bool InHallway2;
    /// <summary>
    /// The error flags are shared state. Action and VentAlarm raise them, the Fix coroutines clear
    /// them, OnGUI shows the alarm for them, and Update reads the vent and AD flags.
    /// </summary>
    public bool VentError;
    public bool ADError;
    /// <summary>
    /// pfjumpscare, sixam and getoutalive only select overlay textures in OnGUI; Fire toggles
    /// getoutalive to make its overlay flash.
    /// </summary>
    public bool pfjumpscare;
    public bool sixam;
    public bool getoutalive;
    /// <summary>
    /// walkedby is read once, at the 15-second mark, and set back to false at the 66-second mark.
    /// </summary>
    public bool walkedby;
    public bool WireError;
    public GameObject ventnotif;
    public GameObject ADnotif;
    public GameObject wirenotif;
    public GameObject waitbox;
    public GameObject warnlights;
    public GameObject WireErrorGO;
    public GameObject WireFixit;
    public GameObject WireFixed;
    public GameObject audbox;
    public GameObject gm;
    public GameObject A;
    public GameObject scarry;
    public GameObject finaltrigger;
    public GameObject fireGO;
    public Transform player;
    public GameObject scarybonnie;
    public GameObject scaryfreddy;
    public GameObject scarychica;
    public GameObject scaryfoxy;
    public GameObject scaryspringtrap;
    public GameObject finalspringtrap;
    public GameObject finalspringtrapbot;
    public Renderer rend;
    public Texture pfreddy;
    public Texture sixamTx;
    public Texture getoutaliveTx;
    public GameObject foxtrigger;
    public GameObject springtrap;
    public GameObject springtrap2;
    public GameObject phantomFreddy;
    public GameObject phantomFoxyDistractor;
    public GameObject phantomMarionetteDistractor;
    public GameObject springtrapBot;
    public AudioClip alarm;
    public AudioClip js;
    public AudioClip comclick;
    public AudioClip breathing;
    public AudioClip mixbell;
    public AudioClip laugh;
    public AudioClip bonscream;
    /// <summary>
    /// Each runonce counter is 0 while its alarm has not yet been shown for the current raise.
    /// OnGUI sets it to 1 after showing the alarm, and the matching Fix resets it to 0.
    /// </summary>
    public int runonce;
    public int runonce2;
    public int runonce3;
    
    public int functionShouldBeCalled = 1;
    
    //Fade stuff
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 2.5f;
    /// <summary>
    /// This depth is applied to the fade texture drawn at the end of OnGUI.
    /// </summary>
    private int drawDepth = -1000;
    /// <summary>
    /// The fade starts fully opaque and fading out. With fadeSpeed 2.5, alpha drops from 1 to 0 in
    /// 1 / 2.5 = 0.4 seconds.
    /// </summary>
    private float alpha = 1.0F;
    private int fadeDir = -1;

    public void Start() {
        // VentFix, ADFix, WireFix and OnGUI all recolour rend.material, so gm needs a Renderer
        // before Start runs.
        rend = gm.GetComponent<Renderer>();
        StartCoroutine(Action());
    }
    public void Update() {
        // Together, these two checks hide the foxy distractor on every frame where either error is
        // clear. Any activation in Action therefore lasts only while both VentError and ADError
        // are true.
        if (!VentError) phantomFoxyDistractor.active = false;
        if (!ADError) phantomFoxyDistractor.active = false;
    }
    public IEnumerator Action() {
        //10 seconds
        var a = true;
        // The elapsed-time marks count only the main waits. Any branch that waits pushes back
        // every later step; for example, the InRoom block at the 27-second mark adds 5.5 + 2 + 2.2
        // + 2 = 11.7 seconds.
        yield return new WaitForSeconds(10);
        audbox.GetComponent<AudioSource>().PlayOneShot(bonscream);
        yield return new WaitForSeconds(5);
        //15 seconds
        if (!walkedby) {
            A.active = true;
            springtrapBot.active = true;
        }
        yield return new WaitForSeconds(5);
        //20 seconds
        VentError = true;
        scarry.active = true;
        yield return new WaitForSeconds(7);
        //27 seconds
        if (VentError == a) {
            if (InRoom == a) {
                springtrap.active = true;
                // The AI component is switched on here and is never switched off, even though
                // springtrap itself is shown and hidden several times afterwards.
                springtrap.GetComponent<AI>().enabled = true;
                yield return new WaitForSeconds(5.5f);
                springtrap.active = false;
                yield return new WaitForSeconds(2);
                springtrap.active = true;
                springtrap.GetComponent<Animation>().Play("SpringTrapCrawl");
                yield return new WaitForSeconds(2.2f);
                springtrap.active = false;
                yield return new WaitForSeconds(2);
                A.active = true;
                springtrapBot.active = true;

            }
            if (InHallway2 == a) {
                A.active = true;
                phantomMarionetteDistractor.active = true;
            }
            if (InHallway == a) {
                A.active = true;
                phantomMarionetteDistractor.active = true;
            }
        }
        yield return new WaitForSeconds(5);
        //32 seconds
        ADError = true;
        A.active = true;
        phantomMarionetteDistractor.active = true;
        yield return new WaitForSeconds(5);
        //37 seconds
        if (ADError == a) {
            if (InRoom == a) {
                scarry.active = true;
                yield return new WaitForSeconds(3);
                springtrapBot.active = true;
            }
            if (InHallway == a) {
                scarry.active = true;
                audbox.GetComponent<AudioSource>().PlayOneShot(bonscream);
            }
            if (InHallway2 == a) {
                scarry.active = true;
                audbox.GetComponent<AudioSource>().PlayOneShot(bonscream);
            }
        }
        else {
            phantomMarionetteDistractor.active = false;
            if (InRoom == a) {
                foxtrigger.active = true;
                springtrap.active = true;
                yield return new WaitForSeconds(2);
                springtrap.active = false;
            }
            if (InHallway == a) {
                // Fixing the AD error while in a hallway re-raises the vent error right away.
                VentError = true;
                foxtrigger.active = true;
            }
            if (InHallway2 == a) {
                VentError = true;
                phantomMarionetteDistractor.active = true;
            }
        }
        yield return new WaitForSeconds(20);
        //57
        ADError = true;
        VentError = true;
        phantomFoxyDistractor.active = true;
        yield return new WaitForSeconds(9);
        //66
        walkedby = false;
        if (VentError == a) {
            if (InRoom == a) {
                A.active = true;
                phantomFreddy.active = true;
                phantomFoxyDistractor.active = true;
                audbox.GetComponent<AudioSource>().PlayOneShot(bonscream);
                yield return new WaitForSeconds(8.5f);
                phantomFreddy.active = false;
                springtrapBot.active = true;
            }
            if (InHallway == a) {
                A.active = true;
                phantomFoxyDistractor.active = true;
                audbox.GetComponent<AudioSource>().PlayOneShot(laugh);
                springtrapBot.active = true;
            }
            if (InHallway2 == a) {
                A.active = true;
                springtrapBot.active = true;
                audbox.GetComponent<AudioSource>().PlayOneShot(laugh);
            }
        }
        else {
            if (InRoom == a) {
                A.active = true;
                phantomFoxyDistractor.active = true;
            }
            if (InHallway == a) {
                A.active = true;
                phantomFoxyDistractor.active = true;
            }
            if (InHallway2 == a) {
                A.active = true;
                phantomFoxyDistractor.active = true;
            }
        }
        yield return new WaitForSeconds(10);
        //74
        ADError = true;
        // In the room only, the AD error gets 4 more seconds to be fixed before the check.
        if (InRoom == a) {
            yield return new WaitForSeconds(4);
            if (ADError == a) {
                A.active = true;
                springtrapBot.active = true;
            }
        }
        yield return new WaitForSeconds(20);
        //94
        ADError = true;
        // VentError is raised only when InRoom is true at this point.
        if (InRoom == a) {
            VentError = true;
            yield return new WaitForSeconds(6);
            if (VentError == a) {
                phantomFreddy.active = true;
                phantomFreddy.GetComponent<Animation>().Play("PhantomFreddyWalk");
                yield return new WaitForSeconds(8);
                phantomFreddy.SetActive(false);
                A.active = true;
                springtrapBot.active = true;
            }
            // This hallway check sits inside the InRoom block, so it runs only when InRoom and
            // InHallway are both true, after the vent block's own waits.
            if (InHallway == a) {
                yield return new WaitForSeconds(11);
                if (ADError == a) {
                    A.active = true;
                    springtrapBot.active = true;
                }

            }
        }
        yield return new WaitForSeconds(20);
        //114
        VentError = true;
        if (InRoom == a) {
            yield return new WaitForSeconds(6);
            if (VentError == a) {
                audbox.GetComponent<AudioSource>().PlayOneShot(laugh);
                A.active = true;
                springtrapBot.active = true;
            }
        }
        if (InHallway == a) {
            yield return new WaitForSeconds(12);
            if (VentError == a) {
                A.active = true;
                phantomFoxyDistractor.active = true;
                yield return new WaitForSeconds(5);
                springtrapBot.active = true;
            }
        }
        // The else below belongs to this InHallway2 test. It runs whenever InHallway2 is false,
        // whatever the state of VentError.
        if (InHallway2 == a) {
            yield return new WaitForSeconds(18);
            if (VentError == a) {
                phantomMarionetteDistractor.active = true;
                yield return new WaitForSeconds(4);
                A.active = true;
                springtrapBot.active = true;
            }
        }
        else {
            if (InRoom == a) {
                A.SetActive(true);
                phantomFoxyDistractor.SetActive(true);
            }
            if (InHallway == a) {
                A.SetActive(true);
                phantomMarionetteDistractor.SetActive(true);
            }
            if (InHallway2 == a) {
                A.SetActive(true);
                phantomFoxyDistractor.SetActive(true);
            }
        }
        // This check does not wait, so ADError still holds whatever was last set; it was raised at
        // the 94-second mark and stays set unless ADFix ran.
        if (ADError == a) {
            if (InRoom == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
            if (InHallway == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
            if (InHallway2 == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
        }
        yield return new WaitForSeconds(20);
        //134
        audbox.GetComponent<AudioSource>().PlayOneShot(laugh);
        yield return new WaitForSeconds(5);
        //139
        WireError = true;
        yield return new WaitForSeconds(10);
        //149
        if (InRoom == a) {
            yield return new WaitForSeconds(20);
            if (WireError == a) {
                A.SetActive(true);
                phantomFoxyDistractor.SetActive(true);
                yield return new WaitForSeconds(4);
                springtrapBot.SetActive(true);
            }
        }
        if (InHallway == a) {
            yield return new WaitForSeconds(25);
            if (WireError == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
        }
        if (InHallway2 == a) {
            yield return new WaitForSeconds(35);
            if (WireError == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
        }
        yield return new WaitForSeconds(10);
        //170
        WireError = true;
        // The second wire error is checked only in the room, 20 seconds after it is raised.
        if (InRoom == a) {
            yield return new WaitForSeconds(20);
            if (WireError == a) {
                A.SetActive(true);
                springtrapBot.SetActive(true);
            }
        }
        yield return new WaitForSeconds(15);
        //185
        audbox.GetComponent<AudioSource>().PlayOneShot(js);
        yield return new WaitForSeconds(5);
        // Here the vent error is raised only inside these location blocks, so it stays unraised
        // when no location flag is true.
        if (InRoom == a) {
            VentError = true;
            phantomFoxyDistractor.SetActive(true);
            yield return new WaitForSeconds(10);
            if (VentError == a) {
                A.active = true;
                springtrapBot.active = true;
            }
        }
        if (InHallway == a) {
            VentError = true;
            yield return new WaitForSeconds(8);
            if (VentError == a) {
                A.active = true;
                springtrapBot.SetActive(true);
            }
        }
        yield return new WaitForSeconds(25);
        //220
        VentError = true;
        ADError = true;
        StartCoroutine(Fire());
        print("going to fire");
    }
    public IEnumerator Fire() {
        finaltrigger.SetActive(true);
        // The player is moved to a fixed world position, and the CameraShake component on it is
        // enabled.
        player.position = new Vector3(-2.308f,1.134f,-0.349f);
        player.GetComponent<CameraShake>().enabled = true;
        // Toggling getoutalive on and off twice over 3 seconds makes OnGUI flash the overlay
        // twice.
        getoutalive = true;
        yield return new WaitForSeconds(1);
        getoutalive = false;
        yield return new WaitForSeconds(1);
        getoutalive = true;
        yield return new WaitForSeconds(1);
        getoutalive = false;
        // Two PlayOneShot calls on the same source overlap instead of replacing each other.
        audbox.GetComponent<AudioSource>().PlayOneShot(alarm);
        audbox.GetComponent<AudioSource>().PlayOneShot(breathing);
        fireGO.SetActive(true);
        scarybonnie.SetActive(true);
        scaryfreddy.SetActive(true);
        scarychica.SetActive(true);
        scaryfoxy.SetActive(true);
        scaryspringtrap.SetActive(true);
        finalspringtrap.SetActive(true);
        // After 10 seconds, A and the final bot are activated; nothing shown here turns them off.
        yield return new WaitForSeconds(10);
        A.SetActive(true);
        finalspringtrapbot.SetActive(true);
    }

    public IEnumerator VentFix() {
        // When there is no vent error, the coroutine exits at once, so calling it repeatedly has
        // no effect.
        if (!VentError) yield break;
        VentError = false;
        // This test is always true because the flag was cleared on the line above.
        if (VentError == false) {
            // audbox is deactivated and reactivated in the same frame before the click is played
            // on it.
            audbox.SetActive(false);
            audbox.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(comclick);
            waitbox.SetActive(true);
            // VentError is already false during this 3-second wait, so any check Action makes now
            // sees the vent as fixed, even though the notification is still visible.
            yield return new WaitForSeconds(3);
            ventnotif.active = false;
            // Warning lights and the white material are shared by all three fixes. Either is reset
            // here even if another error is still set.
            warnlights.active = false;
            waitbox.active = false;
            rend.material.color = Color.white;
            // Resetting runonce to 0 lets OnGUI show the vent alarm again the next time VentError
            // is raised.
            runonce = 0;
        }
    }

    public IEnumerator ADFix() {
        // Same pattern as VentFix, but for the AD error: ADnotif is hidden and runonce2 is reset.
        if (!ADError) yield break;
        ADError = false;
        if (ADError == false) {
            audbox.active = false;
            audbox.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(comclick);
            waitbox.SetActive(true);
            yield return new WaitForSeconds(3);
            ADnotif.active = false;
            warnlights.active = false;
            waitbox.active = false;
            rend.material.color = Color.white;
            runonce2 = 0;
        }
    }

    public IEnumerator WireFix() {
        if (!WireError) yield break;
        WireError = false;
        if (WireError == false) {
            // WireFixit is swapped for WireFixed during the 3-second wait, and the swap is undone
            // afterwards.
            WireFixit.active = false;
            audbox.active = false;
            audbox.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(comclick);
            WireFixed.SetActive(true);
            yield return new WaitForSeconds(3);
            warnlights.active = false;
            wirenotif.active = false;
            WireFixed.active = false;
            WireFixit.SetActive(true);
            WireErrorGO.active = false;
            rend.material.color = Color.white;
            runonce3 = 0;
        }
    }

    /// <summary>
    /// VentAlarm shows the vent alarm immediately but leaves runonce unchanged. If runonce is 0,
    /// OnGUI also runs its vent block on its next pass and plays the alarm again.
    /// </summary>
    public void VentAlarm() {
        VentError = true;
        if (VentError == true) {
            warnlights.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(alarm);
            ventnotif.SetActive(true);
            rend.material.color = Color.red;
        }
    }
    /// <summary>
    /// Only the direction changes here; alpha keeps its current value. The return value is used by
    /// callers as a wait time, and 2.5 seconds covers the 0.4 seconds a full fade takes.
    /// </summary>
    public float BeginFade(int direction) {
        fadeDir = direction;
        return fadeSpeed;
    }

    public IEnumerator FadeNextScene() {
        // This calls BeginFade(1) on a Functionality3 component of the same GameObject, which
        // fades the overlay in towards opaque.
        float fadeTime = GetComponent<Functionality3>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        // The scene is loaded by name after the wait, so "2End" must be in the build's scene list.
        Application.LoadLevel("2End");
    }
    /// <summary>
    /// Unity can call OnGUI several times per frame. The runonce counters make each alarm's sound,
    /// lights and red colour happen once per raise, not once per call.
    /// </summary>
    public void OnGUI() {
        if (pfjumpscare) 
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pfreddy);
        if (sixam) 
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.width * 0.1f, Screen.width * 0.5f, Screen.height * 0.5f), sixamTx);
        if (getoutalive) 
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.width * 0.1f, Screen.width * 0.5f, Screen.height * 0.5f), getoutaliveTx);
        // VentFix starts with VentError already false and runonce still 1, so this block cannot
        // fire again during the fix's 3-second wait.
        if (VentError && runonce != 1) {
            warnlights.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(alarm);
            ventnotif.SetActive(true);
            rend.material.color = Color.red;
            runonce = 1;
        }
        if (ADError && runonce2 != 1) {
            warnlights.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(alarm);
            ADnotif.SetActive(true);
            rend.material.color = Color.red;
            runonce2 = 1;
        }
        if (WireError && runonce3 != 1) {
            warnlights.SetActive(true);
            WireErrorGO.SetActive(true);
            audbox.GetComponent<AudioSource>().PlayOneShot(alarm);
            wirenotif.SetActive(true);
            rend.material.color = Color.red;
            runonce3 = 1;
        }

        //fade stuff
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        // The current GUI colour is kept and only its alpha is replaced, so the fade texture is
        // drawn at the computed transparency.
        GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha);
        GUI.depth = drawDepth;
        // The fade texture is drawn last and covers the whole screen, at the depth set just above.
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeOutTexture);
    }
}
