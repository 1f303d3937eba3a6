/*
 * Runs one night as a timed script: Start launches the Action coroutine, which after fixed delays
 * shows and hides character objects, plays a jumpscare, raises the vent and door error flags and
 * finally shows a 6 AM image and loads the next scene. The error flags are shared state: Action
 * raises them, and OnGUI fires the alarm once per raise, using runonce and runonce2 as latches.
 * VentFix and ADFix clear a flag and reopen its latch, so the next raise alarms again. OnGUI also
 * draws a full-screen fade each time it runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Functionality2 : MonoBehaviour
{
	public bool InRoom = true;
	public bool InHallway;
	public bool InHallway2;
	public bool VentError;
	public bool ADError;
	public bool pfjumpscare;
	public bool sixam;
	public GameObject ventnotif;
	public GameObject ADnotif;
	public GameObject waitbox;
	public GameObject warnlights;
	public GameObject audbox;
	public GameObject gm;
	public GameObject scarry;
	public GameObject A;
	public Renderer rend;
	public Texture pfreddy;
	public Texture sixamTx;
	public GameObject springtrap;
	public GameObject springtrap2;
	public GameObject phantomFreddy;
	public GameObject springtrapBot;
	public AudioClip alarm;
	public AudioClip js;
	public AudioClip comclick;
	public AudioClip breathing;
	public AudioClip mixbell;
	public AudioClip laugh;
	public int runonce;
	public int runonce2;
	public int functionShouldBeCalled = 1;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 2.5f;
	private int drawDepth = -1000;
	/// <summary>
	/// Alpha starts at 1 with fadeDir -1, so the scene fades in from the overlay.
	/// </summary>
	private float alpha = 1f;
	private int fadeDir = -1;

	public virtual void Start()
	{
		// The renderer of gm is cached here; its material turns red on an alarm and white after a
		// fix.
		rend = (Renderer)gm.GetComponent(typeof(Renderer));
		StartCoroutine(Action());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator Action()
	{
		bool a = true;
		yield return new WaitForSeconds(15);
		// The local a is always true, so these comparisons just test the flag.
		if (InRoom == a)
		{
			phantomFreddy.active = true;
			yield return new WaitForSeconds(8);
			phantomFreddy.active = false;
			yield return new WaitForSeconds(2);
			pfjumpscare = true;
			((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(js);
			((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(breathing);
			yield return new WaitForSeconds(1);
			pfjumpscare = false;
			VentError = true;
			yield return new WaitForSeconds(3);
			if (InRoom == a)
			{
				A.active = true;
				springtrapBot.active = true;
			}
			yield return new WaitForSeconds(5);
			springtrap.active = false;
		}
		// This is not an else of the room check. With InRoom set and InHallway clear, the room
		// block runs first and then the else branch below.
		if (InHallway == a)
		{
			yield return new WaitForSeconds(2.5f);
			springtrap2.active = true;
			yield return new WaitForSeconds(1.5f);
			springtrap2.active = false;
			yield return new WaitForSeconds(15);
			ADError = true;
			yield return new WaitForSeconds(10);
			VentError = true;
		}
		else
		{
			yield return new WaitForSeconds(15);
			ADError = true;
			yield return new WaitForSeconds(10);
			// ADFix may clear the flag during the 10 second wait, and then the bot stays hidden.
			if (ADError == a)
			{
				A.active = true;
				springtrapBot.active = true;
			}
			yield return new WaitForSeconds(10);
			VentError = true;
		}
		yield return new WaitForSeconds(20);
		ADError = true;
		yield return new WaitForSeconds(5);
		scarry.active = true;
		if (InHallway) ((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(laugh);
		if (InRoom)
		{
			springtrap.active = true;
			yield return new WaitForSeconds(4.5f);
			springtrap.active = false;
		}
		if (InHallway2)
		{
			A.active = true;
			springtrapBot.active = true;
		}
		yield return new WaitForSeconds(35);
		((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(mixbell);
		sixam = true;
		yield return new WaitForSeconds(5);
		StartCoroutine(FadeNextScene());
	}

	public virtual IEnumerator VentFix()
	{
		// Clearing the flag before the wait makes a second call during the 3 seconds exit at once.
		if (!VentError) yield break;
		VentError = false;
		if (!VentError)
		{
			// Turning the object off and on stops any alarm still playing on its AudioSource
			// before the click plays.
			audbox.active = false;
			audbox.active = true;
			((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(comclick);
			waitbox.active = true;
			yield return new WaitForSeconds(3);
			ventnotif.active = false;
			warnlights.active = false;
			waitbox.active = false;
			rend.material.color = Color.white;
			// Reopening the latch lets OnGUI sound the alarm again the next time VentError is
			// raised.
			runonce = 0;
		}
	}

	public virtual IEnumerator ADFix()
	{
		if (!ADError) yield break;
		ADError = false;
		if (!ADError)
		{
			audbox.active = false;
			audbox.active = true;
			((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(comclick);
			waitbox.active = true;
			yield return new WaitForSeconds(3);
			ADnotif.active = false;
			warnlights.active = false;
			waitbox.active = false;
			rend.material.color = Color.white;
			runonce2 = 0;
		}
	}

	public virtual void VentAlarm()
	{
		VentError = true;
		if (VentError)
		{
			warnlights.active = true;
			((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(alarm);
			ventnotif.active = true;
			rend.material.color = Color.red;
		}
	}

	/// <summary>
	/// The returned fadeSpeed is used by the caller as a wait in seconds.
	/// </summary>
	public virtual float BeginFade(int direction)
	{
		fadeDir = direction;
		return fadeSpeed;
	}

	public virtual IEnumerator FadeNextScene()
	{
		// With fadeSpeed 2.5, alpha rises from 0 to 1 in about 0.4 seconds, and the load comes
		// after 2.5 seconds.
		float fadeTime = GetComponent<Functionality2>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("3rd");
	}

	public virtual void OnGUI()
	{
		if (pfjumpscare) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pfreddy);
		if (sixam) GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.width * 0.1f, Screen.width * 0.5f, Screen.height * 0.5f), sixamTx);
		if (VentError)
		{
			// OnGUI runs many times per frame, so the latch keeps the alarm from replaying while
			// the flag stays set.
			if (runonce != 1)
			{
				warnlights.active = true;
				((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(alarm);
				ventnotif.active = true;
				rend.material.color = Color.red;
				runonce = 1;
			}
		}
		if (ADError)
		{
			if (runonce2 != 1)
			{
				warnlights.active = true;
				((AudioSource)audbox.GetComponent(typeof(AudioSource))).PlayOneShot(alarm);
				ADnotif.active = true;
				rend.material.color = Color.red;
				runonce2 = 1;
			}
		}
		// The step applies on every OnGUI call, and there can be several calls per frame. At 60
		// fps each call moves alpha by about 0.042.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// At a depth of -1000, this overlay draws above GUI from scripts with a higher depth.
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public virtual void Main()
	{
	}
}
