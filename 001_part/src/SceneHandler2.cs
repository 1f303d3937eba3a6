/*
 * Runs a longer scripted night as one Start coroutine: sound cues announce each threat, and after
 * a fixed delay the state of the mask, table light, vent light or bbox decides the outcome. A
 * missing mask at a roar brings gf and shadowfreddy and the gf lose image. A dark table light or
 * inactive bbox brings foxy and the fox lose image. A dark vent light only activates tbon. Update
 * forces bbox, table light and vent light off every frame the mask is on. Surviving all checks
 * loads "Final".
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class SceneHandler2 : MonoBehaviour
{
    public GameObject tbon;
    public GameObject foxy;
    public GameObject creepchica;
    public GameObject runchica;
    public GameObject bb;
    public GameObject gf;
    public GameObject shadowfreddy;
    public GameObject purplefag;
    public GameObject joystick;
    public GameObject bbox;
    public GameObject mask;
    public GameObject maskblocker;
    public GameObject ventlight;
    public GameObject tableLight;
    public AudioClip laugh;
    public AudioClip bblaugh;
    public AudioClip piano;
    public AudioClip drum;
    public AudioClip roar;
    public AudioClip ventsound;
    public AudioClip losescream;
    public AudioClip chicanoise;
    public AudioClip powerdecrease;
    public AudioClip mixbell;
    public Texture gflose;
    public Texture foxlose;
    public bool LBGF = false;
    public bool LBFoxy = false;
    public float tsec = 5;
    public virtual IEnumerator Start()
    {
        AudioSource audbox = GameObject.Find("AudioBox").GetComponent<AudioSource>();
        yield return new WaitForSeconds(.5F);
        joystick.active = false;
        yield return new WaitForSeconds(3);
        purplefag.active = true;
        yield return new WaitForSeconds(1);
        creepchica.active = false;
        yield return new WaitForSeconds(5);
        audbox.PlayOneShot(laugh);
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(10);
        audbox.PlayOneShot(roar);
        yield return new WaitForSeconds(3);
        // The first roar check comes 24.5 s after start (0.5+3+1+5+2+10+3).
        if (!mask.active)
        {
            // With the mask off, maskblocker is activated alongside the two characters. Seven
            // seconds later the scream plays and LBGF shows gflose, and "Menu 3D" loads 3 s after
            // that.
            gf.active = true;
            shadowfreddy.active = true;
            maskblocker.active = true;
            yield return new WaitForSeconds(7);
            audbox.PlayOneShot(losescream);
            LBGF = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
        {
            // With the mask on, shadowfreddy shows for 2 s while gf stays hidden.
            shadowfreddy.active = true;
            gf.active = false;
            yield return new WaitForSeconds(2);
            shadowfreddy.active = false;
        }
        yield return new WaitForSeconds(10);
        // With the mask off at this check, runchica appears after the piano cue. This branch never
        // sets a lose flag.
        creepchica.active = true;
        audbox.PlayOneShot(chicanoise);
        yield return new WaitForSeconds(4);
        if (!mask.active)
        {
            creepchica.active = false;
            yield return new WaitForSeconds(2);
            audbox.PlayOneShot(piano);
            runchica.active = true;
        }
        else
            creepchica.active = false;
        // After the drum cue, the table light decides the outcome: lit does nothing, dark brings
        // foxy and a scream 1.3 s later. Because Update turns the table light off while the mask
        // is on, wearing the mask now means losing.
        audbox.PlayOneShot(drum);
        yield return new WaitForSeconds(2.5F);
        if (tableLight.active)
        {
        }
        else
        {
            foxy.active = true;
            yield return new WaitForSeconds(1.3F);
            audbox.PlayOneShot(losescream);
            LBFoxy = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        yield return new WaitForSeconds(7);
        audbox.PlayOneShot(drum);
        yield return new WaitForSeconds(5);
        audbox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(3);
        // The vent checks never end the night. A dark vent light activates tbon, sends "TurnOn" up
        // its hierarchy and enables its controller.
        if (ventlight.active)
        {
        }
        else
        {
            tbon.active = true;
            tbon.SendMessageUpwards("TurnOn");
            tbon.GetComponent<CharacterController>().enabled = true;
        }
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(laugh);
        yield return new WaitForSeconds(7);
        audbox.PlayOneShot(roar);
        yield return new WaitForSeconds(3);
        // This repeats the roar-and-mask sequence above. The same block runs again after the roars
        // at 2.5 s delays further on.
        if (!mask.active)
        {
            gf.active = true;
            shadowfreddy.active = true;
            maskblocker.active = true;
            yield return new WaitForSeconds(7);
            audbox.PlayOneShot(losescream);
            LBGF = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
        {
            shadowfreddy.active = true;
            gf.active = false;
            yield return new WaitForSeconds(2);
            shadowfreddy.active = false;
        }
        yield return new WaitForSeconds(7);
        audbox.PlayOneShot(roar);
        yield return new WaitForSeconds(2.5F);
        if (!mask.active)
        {
            gf.active = true;
            shadowfreddy.active = true;
            maskblocker.active = true;
            yield return new WaitForSeconds(7);
            audbox.PlayOneShot(losescream);
            LBGF = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
        {
            shadowfreddy.active = true;
            gf.active = false;
            yield return new WaitForSeconds(2);
            shadowfreddy.active = false;
        }
        yield return new WaitForSeconds(10);
        audbox.PlayOneShot(laugh);
        yield return new WaitForSeconds(2.6F);
        // If bbox is inactive, bb appears with a laugh, foxy follows 3.5 s later and the scream
        // comes 0.48 s after that. Update switches bbox off while the mask is worn, so wearing the
        // mask here loses.
        if (!bbox.active)
        {
            bb.active = true;
            audbox.PlayOneShot(bblaugh);
            yield return new WaitForSeconds(3.5F);
            foxy.active = true;
            yield return new WaitForSeconds(.48F);
            audbox.PlayOneShot(losescream);
            LBFoxy = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
            bb.active = false;
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(2);
        if (ventlight.active)
        {
        }
        else
        {
            tbon.active = true;
            tbon.SendMessageUpwards("TurnOn");
            tbon.GetComponent<CharacterController>().enabled = true;
        }
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(2);
        if (ventlight.active)
        {
        }
        else
        {
            tbon.active = true;
            tbon.SendMessageUpwards("TurnOn");
            tbon.GetComponent<CharacterController>().enabled = true;
        }
        yield return new WaitForSeconds(2);
        audbox.PlayOneShot(ventsound);
        // The vent sound and the roar start together as overlapping one-shots.
        audbox.PlayOneShot(roar);
        yield return new WaitForSeconds(2.5F);
        if (!mask.active)
        {
            gf.active = true;
            shadowfreddy.active = true;
            maskblocker.active = true;
            yield return new WaitForSeconds(7);
            audbox.PlayOneShot(losescream);
            LBGF = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
        {
            shadowfreddy.active = true;
            gf.active = false;
            yield return new WaitForSeconds(2);
            shadowfreddy.active = false;
        }
        yield return new WaitForSeconds(10);
        audbox.PlayOneShot(powerdecrease);
        yield return new WaitForSeconds(5);
        audbox.PlayOneShot(mixbell);
        yield return new WaitForSeconds(3.5F);
        Application.LoadLevel("Final");

    }

    /// <summary>
    /// If both flags were set, foxlose is drawn last and covers gflose.
    /// </summary>
    public virtual void OnGUI()
    {
        if (LBGF)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gflose);
        if (LBFoxy)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), foxlose);
    }

    public virtual void Update()
    {
        // This runs every frame, so the mask and these three defences are never active together
        // after Update.
        if (mask.active)
        {
            bbox.active = false;
            tableLight.active = false;
            ventlight.active = false;
        }
    }
}
