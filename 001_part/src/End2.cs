/*
 * Draws the end image full screen with a fade overlay on top. The overlay starts opaque and
 * clears, and a song plays. After 4.5 seconds the overlay fades back in and the menu scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class End2 : MonoBehaviour
{
	public Texture2D fadeOutTexture;
	public float fadeSpeed;
	private int drawDepth;
	private float alpha;
	private int fadeDir;
	public Texture endTx;
	public GameObject audbox;
	public AudioClip song;
	private bool fadeStarted;
	
	public End2()
	{
		this.fadeSpeed = 2.50f;
		this.drawDepth = -1000;
		this.alpha = 1f;
		this.fadeDir = -1;
	}

	public virtual void  OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.endTx);
		// At fadeSpeed 2.5, alpha changes by 2.5 per second, so a full fade between 0 and 1 takes
		// 0.4 seconds.
		this.alpha += this.fadeDir * this.fadeSpeed * Time.deltaTime;
		this.alpha = Mathf.Clamp01(this.alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, this.alpha);
		GUI.depth = this.drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
		// OnGUI runs many times, and fadeStarted keeps FadeNextScene from being started more than
		// once.
		if (!this.fadeStarted) {
			this.fadeStarted = true;
			StartCoroutine(this.FadeNextScene());
		}
	}
	
	public virtual float BeginFade(int direction)
	{
		this.fadeDir = direction;
		return (this.fadeSpeed);
	}
	
	public virtual IEnumerator FadeNextScene()
	{
		((AudioSource)this.audbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.song);
		yield return new WaitForSeconds(4.50f);
		// BeginFade(1) reverses the fade direction that OnGUI follows, and its return value of 2.5
		// is used as a wait in seconds, which outlasts the 0.4-second fade.
		float fadeTime = this.GetComponent<End2>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("Menu 3D");
	}
}
