/*
 * Scripts one timed night as a single coroutine. It plays sound cues and then samples whether
 * defence objects (right vent light, mask, bbox) are active to decide if a character appears or
 * the player loses. A loss sets LBChica or LBFoxy, which OnGUI reads to draw the matching
 * full-screen image before "Menu 3D" loads. Surviving every check loads scene "4".
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class SceneHandler : MonoBehaviour
{
    public GameObject toybonnie;
    public GameObject toybonniehitter;
    public GameObject toychica;
    public GameObject bb;
    public GameObject joystick;
    public GameObject mask;
    public GameObject maskblocker;
    public GameObject _Leftventlight;
    public GameObject _Rightventlight;
    public GameObject witheredfox;
    public GameObject bbox;
    public Texture chicalose;
    public Texture foxlose;
    public AudioClip laugh;
    public AudioClip bblaugh;
    public AudioClip ventsound;
    public AudioClip sound2;
    public AudioClip losescream;
    public bool LBChica = false;
    public bool LBFoxy = false;
    public bool notif1 = true;
    public bool notif2 = false;
    public GUIStyle style;
    public virtual void Start()
    {
        StartCoroutine_Auto(Action());
    }

    public virtual IEnumerator Action()
    {
        // An object named AudioBox must exist in the scene. Every cue plays through this one
        // source as overlapping one-shots.
        AudioSource audiobox = GameObject.Find("AudioBox").GetComponent<AudioSource>();
        audiobox.PlayOneShot(laugh);
        // The joystick object is switched off for the whole sequence.
        joystick.active = false;
        yield return new WaitForSeconds(2);
        notif2 = false;
        notif1 = true;
        yield return new WaitForSeconds(20);
        audiobox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(4);
        // If the right vent light is off, the character crawls in for 5.5 s. It then gets "TurnOn"
        // sent up its hierarchy, its controller enabled and its hitter activated.
        if (!_Rightventlight.active)
        {
            toybonnie.active = true;
            toybonnie.GetComponent<Animation>().Play("BonnieCrawl");
            yield return new WaitForSeconds(5.5F);
            toybonnie.SendMessageUpwards("TurnOn");
            toybonnie.GetComponent<CharacterController>().enabled = true;
            toybonniehitter.active = true;
        }

        else
            toybonnie.active = false;
        yield return new WaitForSeconds(10);
        audiobox.PlayOneShot(sound2);
        yield return new WaitForSeconds(5);
        // The mask is sampled 41 s after start (2+20+4+10+5), or 46.5 s if the crawl branch ran.
        // Only its state at that instant counts.
        if (!mask.active)
        {
            toychica.active = true;
            maskblocker.active = true;
            yield return new WaitForSeconds(5);
            toychica.active = false;
            yield return new WaitForSeconds(7);
            audiobox.PlayOneShot(losescream);
            LBChica = true;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
            toychica.active = false;
        yield return new WaitForSeconds(10);
        // bbox is checked 10 s after the mask outcome. If it is inactive, bb walks in and a jump
        // scare follows 7 s later.
        if (!bbox.active)
        {
            bb.active = true;
            bb.GetComponent<Animation>().Play("BBWalk");
            audiobox.PlayOneShot(bblaugh);
            yield return new WaitForSeconds(7);
            witheredfox.active = true;
            witheredfox.GetComponent<Animation>().Play("WFJump");
            yield return new WaitForSeconds(1.3F);
            audiobox.PlayOneShot(losescream);
            LBFoxy = true;
            // notif1 is cleared here, hiding the corner label while the fox lose image shows.
            notif1 = false;
            yield return new WaitForSeconds(3);
            Application.LoadLevel("Menu 3D");
        }
        else
            bb.active = false;
        yield return new WaitForSeconds(10);
        audiobox.PlayOneShot(ventsound);
        yield return new WaitForSeconds(5);
        audiobox.PlayOneShot(laugh);
        yield return new WaitForSeconds(15);
        Application.LoadLevel("4");

    }

    /// <summary>
    /// The labels have empty text, so only the style's background shows. The lose images are drawn
    /// after the labels and cover them.
    /// </summary>
    public virtual void OnGUI()
    {
        if (notif1)
            GUI.Label(new Rect(Screen.width * 0.9F, Screen.height * 0.1F, Screen.width * 0.1F, Screen.height / 8), String.Empty, style);
        if (notif2)
            GUI.Label(new Rect(Screen.width * 0.35F, Screen.height * 0.25F, Screen.width * 0.3F, Screen.height / 2), String.Empty, style);
        if (LBChica)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), chicalose);
        if (LBFoxy)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), foxlose);
    }
}
