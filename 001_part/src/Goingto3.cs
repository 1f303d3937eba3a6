/*
 * Runs a timed intro: a corner label appears, a clip plays on the Player's AudioSource about a
 * minute in, then a full-screen texture fades in and the "2Anim" scene loads. The Start coroutine
 * drives the timeline, while OnGUI redraws each GUI pass and moves alpha in the direction last set
 * by BeginFade.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class Goingto3 : MonoBehaviour
{
    public bool notif1 = false;
    public bool notif2 = false;
    public GUIStyle style;
    public AudioClip mix;
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 2.5f;
    private int drawDepth = -1000;
    private float alpha = 1.0f;
    private int fadeDir = -1;
    public virtual IEnumerator Start()
    {
        AudioSource audbox = GameObject.Find("Player").GetComponent<AudioSource>();
        yield return new WaitForSeconds(2);
        notif2 = false;
        notif1 = true;
        yield return new WaitForSeconds(56);
        audbox.PlayOneShot(mix);
        yield return new WaitForSeconds(4);
        StartCoroutine_Auto(FadeNextScene());

    }

    public virtual void OnGUI()
    {
        if (notif1)
            GUI.Label(new Rect(Screen.width * 0.9F, Screen.height * 0.1F, Screen.width * 0.1F, Screen.height / 8), String.Empty, style);
        if (notif2)
            GUI.Label(new Rect(Screen.width * 0.35F, Screen.height * 0.25F, Screen.width * 0.3F, Screen.height / 2), String.Empty, style);
        // alpha starts at 1 with fadeDir -1, so the scene first fades from covered to clear. At
        // fadeSpeed 2.5 a full 0-to-1 sweep takes 0.4 s, and Clamp01 stops alpha at either end.
        alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    public virtual float BeginFade(int direction)
    {
        fadeDir = direction;
        return (fadeSpeed);
    }

    public virtual IEnumerator FadeNextScene()
    {
        // BeginFade(1) turns the fade back toward covering the screen. It returns fadeSpeed (2.5),
        // which is used as the wait in seconds before the load.
        float fadeTime = GetComponent<Goingto3>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        Application.LoadLevel("2Anim");

    }
}
