/*
 * Runs a timed night: 60 seconds in it enables the AI on the object named Chica, 40 seconds later
 * plays the bell clip, and 3 seconds after that it fades out and loads night2. OnGUI draws the
 * fade texture over the whole screen on each call, so the scene opens by fading in.
 */
using UnityEngine;
using System.Collections;

public class Control : MonoBehaviour {
	
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 2.5f;
	private int drawDepth = -1000;
	private float alpha = 1.0f;
	private int fadeDir = -1;
	public AudioClip mixbell;

	public virtual void Start (){
		StartCoroutine ( NightAction () );
	}
	
	public virtual IEnumerator NightAction () {
		GameObject chica = GameObject.Find("Chica");
		yield return new WaitForSeconds(60);
		(chica.GetComponent<AI>()).enabled = true;
		yield return new WaitForSeconds(40);
		(GetComponent<AudioSource>()).PlayOneShot(mixbell);
		yield return new WaitForSeconds(3);
		StartCoroutine ( FadeNextScene () );
	}

	public virtual void Update (){
	}

	public virtual void OnGUI (){
		
		// Starting from alpha 1 with fadeSpeed 2.5, the overlay clears in 0.4 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
	}
	
	
	public virtual float BeginFade ( int direction  ){
		fadeDir = direction;
		return ( fadeSpeed );
		
	}
	
	public virtual  IEnumerator FadeNextScene () { 
		float fadeTime = GetComponent<Control>().BeginFade(1);
		yield return new WaitForSeconds( fadeTime );
		
		Application.LoadLevel("night2");
	}
}
