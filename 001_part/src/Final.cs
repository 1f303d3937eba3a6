/*
 * Draws two full-screen images under a fade overlay that starts opaque and clears; six seconds
 * after start, the overlay fades back in and the Menu 3D scene loads.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Final : MonoBehaviour {
	public GUIStyle pic;
	public GUIStyle pic2;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 2.5f;
	private int drawDepth = -1000;
	private float alpha = 1f;
	private int fadeDir = -1;
	public virtual IEnumerator Start () {
		yield return new WaitForSeconds(6);
		StartCoroutine(FadeNextScene());
	}
	public virtual void OnGUI () {
		GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, pic);
		GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, pic2);
		// Alpha moves fadeSpeed units per second in fadeDir's direction.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}
	public virtual float BeginFade ( int direction  ){
		fadeDir = direction;
		return fadeSpeed;
	}
	public virtual IEnumerator FadeNextScene () {
		// BeginFade's return value is used as the wait in seconds, so with 2.5 the overlay turns
		// opaque after 0.4 s but the scene loads after 2.5 s.
		float fadeTime = GetComponent<Final>().BeginFade(+1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("Menu 3D");
	}
}
