/*
 * While enabled, draws hitCrosshairTexture centered on screen on each GUI pass; Score turns it on
 * for two seconds per kill.
 */
using UnityEngine;

public class plus : MonoBehaviour {

	public Texture hitCrosshairTexture;

	void OnGUI(){
		// Centering uses integer math: a 64-pixel texture on a 1920-pixel-wide screen starts at x
		// = (1920 - 64) / 2 = 928.
		GUI.DrawTexture (new Rect ((Screen.width - hitCrosshairTexture.width) / 2,
		                           (Screen.height - hitCrosshairTexture.height) / 2,
		                           hitCrosshairTexture.width,
		                           hitCrosshairTexture.height), 
		                 hitCrosshairTexture);
	}

	
	
}
