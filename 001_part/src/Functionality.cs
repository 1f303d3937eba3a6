/*
 * Runs a timed night sequence. Action, started from Start, waits, plays sounds, raises vent or AD
 * errors, shows scare objects, and finally fades out and loads the next scene. Errors are plain
 * flags: OnGUI notices a newly raised flag and turns on warnlights, the matching notification and
 * a red monitor, using runonce and runonce2 so each error sounds the alarm once. VentFix and ADFix
 * clear a flag, show waitbox for 3 seconds, then reset the indicators and the once-flags; ADButton
 * reaches ADFix by sending its name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Functionality : MonoBehaviour
{
	public GameObject ventnotif;
	public GameObject ADnotif;
	public GameObject waitbox;
	public GameObject warnlights;
	public GameObject audbox;
	public GameObject Monitor;
	public GameObject scarry;
	public GameObject FinalTrapObject;
	public GameObject springtrap;
	public GameObject phantomFreddy;
	public GameObject springtrapBot;
	public AudioClip alarm;
	public AudioClip js;
	public AudioClip comclick;
	public AudioClip breathing;
	public AudioClip distant;
	public AudioClip mixbell;
	public GUIStyle MapButtonStyle;
	/// <summary>
	/// Set to 1 once OnGUI has shown the current vent error, and set back to 0 by VentFix.
	/// </summary>
	public int runonce;
	/// <summary>
	/// Does for the AD error what runonce does for the vent error, and is reset by ADFix.
	/// </summary>
	public int runonce2;
	public Texture pfreddy;
	public int functionShouldBeCalled;
	public Texture sixamTx;
	public bool sixam;
	public Renderer rend;
	public bool VentError;
	public bool ADError;
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	/// <summary>
	/// Fade state shared by OnGUI and BeginFade. Alpha starts at 1 (opaque overlay), and fadeDir -1
	/// clears it after the scene loads.
	/// </summary>
	private int drawDepth;
	private float alpha;
	private int fadeDir;
	/// <summary>
	/// While true, OnGUI covers the screen with pfreddy; Action keeps it true for one second.
	/// </summary>
	public bool pfjumpscare;
	/// <summary>
	/// When true, Update keeps scarry active, Action skips the vent sequence and later raises the
	/// AD error.
	/// </summary>
	public bool walkedby;
	
	public Functionality()
	{
		this.functionShouldBeCalled = 1;
		this.fadeSpeed = 2.50f;
		this.drawDepth = -1000;
		this.alpha = 1f;
		this.fadeDir = -1;
	}

	public virtual void  Start()
	{
		// VentAlarm, both fixes and OnGUI recolour this renderer's material, so rend must be
		// cached before any of them runs.
		this.rend = this.Monitor.GetComponent<Renderer>();
		StartCoroutine(this.Action());
	}
	
	/// <summary>
	/// Shows the vent indicators at once but leaves runonce unchanged, so OnGUI will also see the
	/// error and play the alarm again.
	/// </summary>
	public virtual void VentAlarm()
	{
		this.VentError = true;
		if (this.VentError) {
			this.warnlights.active = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.alarm);
			this.ventnotif.active = true;
			this.rend.material.color = Color.red;
		}
	}
	
	public virtual void  Update()
	{
		bool boo = true;
		if (this.walkedby == boo)
			this.scarry.active = true;
	}
	
	/// <summary>
	/// Does nothing unless a vent error is raised. The flag is cleared before the 3-second wait, so
	/// a check in Action during that wait already sees the error as fixed.
	/// </summary>
	public virtual IEnumerator VentFix()
	{
		if (!this.VentError) {
			yield break;
		}
		this.VentError = false;
		if (!this.VentError) {
			// Turning audbox off and on stops whatever its AudioSource is playing, such as the
			// alarm, before the click sound.
			this.audbox.active = false;
			this.audbox.active = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.comclick);
			this.waitbox.active = true;
			yield return new WaitForSeconds(3);
			this.ventnotif.active = false;
			this.warnlights.active = false;
			this.waitbox.active = false;
			this.rend.material.color = Color.white;
			// Resetting runonce lets a later vent error sound the alarm again.
			this.runonce = 0;
		}
	}
	
	public virtual IEnumerator ADFix()
	{
		if (!this.ADError) {
			yield break;
		}
		this.ADError = false;
		if (!this.ADError) {
			this.audbox.active = false;
			this.audbox.active = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.comclick);
			this.waitbox.active = true;
			yield return new WaitForSeconds(3);
			this.ADnotif.active = false;
			this.warnlights.active = false;
			this.waitbox.active = false;
			this.rend.material.color = Color.white;
			// Resetting runonce2 lets a later AD error sound the alarm again.
			this.runonce2 = 0;
		}
	}
	
	/// <summary>
	/// Timed script that drives the whole night, with all waits counted from Start.
	/// </summary>
	public virtual IEnumerator Action()
	{
		bool boo = true;
		yield return new WaitForSeconds(30);
		if (!this.walkedby) {
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.distant);
			yield return new WaitForSeconds(2);
			this.VentError = true;
			yield return new WaitForSeconds(2);
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.breathing);
			yield return new WaitForSeconds(5);
			// Timeline when walkedby is false: the distant sound plays at 30 s, the vent error
			// rises at 32, breathing plays at 34, and this check runs at 39. If the error is still
			// unfixed, the phantom shows from 39 to 47, the jump scare plays at 49, springtrap
			// shows from 53 to 55.2, and the final trap objects appear at 58.2.
			if (this.VentError) {
				this.phantomFreddy.active = true;
				yield return new WaitForSeconds(8);
				this.phantomFreddy.active = false;
				yield return new WaitForSeconds(2);
				this.pfjumpscare = true;
				this.VentError = false;
				((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.js);
				((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.breathing);
				yield return new WaitForSeconds(1);
				this.pfjumpscare = false;
				this.VentError = true;
				yield return new WaitForSeconds(3);
				this.springtrap.active = true;
				yield return new WaitForSeconds(2.20f);
				this.springtrap.active = false;
				yield return new WaitForSeconds(3);
				this.FinalTrapObject.active = true;
				this.springtrapBot.active = true;
			}
			else {
				this.phantomFreddy.active = false;
				this.VentError = false;
				this.scarry.active = true;
			}
		}
		yield return new WaitForSeconds(10);
		if (this.walkedby == boo) {
			this.ADError = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.breathing);
			yield return new WaitForSeconds(5);
			// If the AD error was fixed within these five seconds, a vent error is raised in its
			// place.
			if (!this.ADError)
				this.VentError = true;
		}
		yield return new WaitForSeconds(40);
		((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.mixbell);
		// The bell plays 40 seconds after the AD check, and the fade to the next scene starts 5
		// seconds after that.
		yield return new WaitForSeconds(5);
		StartCoroutine(this.FadeNextScene());
	}
	
	/// <summary>
	/// OnGUI can run several times per frame; the once-flags keep each alarm to one play per raised
	/// error.
	/// </summary>
	public virtual void OnGUI()
	{
		if (this.VentError && this.runonce != 1) {
			this.warnlights.active = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.alarm);
			this.ventnotif.active = true;
			this.rend.material.color = Color.red;
			this.runonce = 1;
		}
		if (this.ADError && this.runonce2 != 1) {
			this.warnlights.active = true;
			((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.alarm);
			this.ADnotif.active = true;
			this.rend.material.color = Color.red;
			this.runonce2 = 1;
		}
		if (this.pfjumpscare)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.pfreddy);
		if (this.sixam)
			GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.width * 0.1f, Screen.width * 0.5f, Screen.height * 0.5f), this.sixamTx);
		// The map button raises a vent error.
		if (GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.1f, Screen.width * 0.1f, Screen.height / 3f), string.Empty, this.MapButtonStyle))
			this.VentError = true;
		// At fadeSpeed 2.5, the overlay clears in 0.4 s after load and fills in 0.4 s after
		// BeginFade(1).
		this.alpha += this.fadeDir * this.fadeSpeed * Time.deltaTime;
		this.alpha = Mathf.Clamp01(this.alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this.alpha);
		GUI.depth = this.drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
	}
	
	public virtual float BeginFade(int direction)
	{
		this.fadeDir = direction;
		return (this.fadeSpeed);
	}
	
	public virtual IEnumerator FadeNextScene()
	{
		// Waits the returned 2.5 seconds, longer than the 0.4-second fade, before loading the next
		// scene.
		float fadeTime = this.GetComponent<Functionality>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("2nd");
	}
}
