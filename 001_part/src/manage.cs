/*
 * Plays a scripted sequence in which Start switches cameras and object groups on a fixed timer. It
 * then swaps wbon and wchi in for tbon and tchi for half a second with a piano sting, fades out,
 * shows Picture for 10 seconds and loads scene 3. OnGUI draws the fade overlay on every GUI event
 * from alpha, which BeginFade steers.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class manage : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject group;
	public GameObject tbon;
	public GameObject tchi;
	public GameObject wbon;
	public GameObject wchi;
	public AudioClip piano;
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	private int drawDepth;
	private float alpha;
	private int fadeDir;
	public bool asder;
	public Texture Picture;
	
	public manage()
	{
		this.fadeSpeed = 2.50f;
		this.drawDepth = -1000;
		this.alpha = 1f;
		this.fadeDir = -1;
	}

	public virtual IEnumerator Start()
	{
		// Finds the object named Audio once at start; the piano later plays through its
		// AudioSource.
		AudioSource audbox = GameObject.Find("Audio").GetComponent<AudioSource>();
		yield return new WaitForSeconds(2.10f);
		this.cam2.active = true;
		this.cam1.active = false;
		yield return new WaitForSeconds(3);
		this.cam3.active = true;
		this.cam2.active = false;
		yield return new WaitForSeconds(3);
		this.group.active = true;
		this.cam3.active = false;
		// Cumulative times from Start: cam2 at 2.1 s, cam3 at 5.1, group at 8.1, cam4 at 19.1, the
		// piano swap at 20.0, the swap back at 20.5, and the fade at 24.7.
		yield return new WaitForSeconds(11);
		this.group.active = false;
		this.cam4.active = true;
		yield return new WaitForSeconds(0.9f);
		audbox.PlayOneShot(this.piano);
		this.tbon.active = false;
		this.tchi.active = false;
		this.wbon.active = true;
		this.wchi.active = true;
		yield return new WaitForSeconds(0.5f);
		this.tbon.active = true;
		this.tchi.active = true;
		this.wbon.active = false;
		this.wchi.active = false;
		yield return new WaitForSeconds(4.2f);
		StartCoroutine(this.FadeNextScene());
	}
	
	public virtual void  OnGUI()
	{
		this.alpha += this.fadeDir * this.fadeSpeed * Time.deltaTime;
		this.alpha = Mathf.Clamp01(this.alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this.alpha);
		GUI.depth = this.drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
		// Picture is drawn after the overlay, so it appears on top of the fully faded screen.
		if (this.asder)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.Picture);
	}
	
	public virtual float BeginFade(int direction)
	{
		this.fadeDir = direction;
		return (this.fadeSpeed);
	}
	
	/// <summary>
	/// Sets the fade direction back to clearing whenever a level loads, so the overlay fades away.
	/// </summary>
	public virtual void  OnLevelWasLoaded()
	{
		this.BeginFade(-1);
	}

	public virtual IEnumerator FadeNextScene()
	{
		// asder is set only after 2.5 seconds, by which time the 0.4-second fade has fully covered
		// the screen.
		float fadeTime = GetComponent<manage>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		this.asder = true;
		yield return new WaitForSeconds(10);
		Application.LoadLevel("3");
	}
}
