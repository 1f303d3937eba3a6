/*
 * Clamps healthPoints to 0–100 each frame, marks the player dead at zero, and draws the
 * whole-number health at the top right, with a red overlay once dead.
 */
using UnityEngine;
[System.Serializable]
public class FNAF2Health : MonoBehaviour {
	public GUISkin guiSkin;
	public Texture2D blackTexture;
	public Texture redWindow;
	private bool dead;
	public Texture deadTexture;
	public float menuDelay;
	private float menuTime;
	public float healthPoints;
	public virtual void Update () {
		if (healthPoints < 0) {
			healthPoints = 0;
		}
		if (healthPoints > 100) {
			healthPoints = 100;
		}
		// Die runs every frame at zero, so menuTime keeps moving forward.
		if (healthPoints <= 0) {
			healthPoints = 0;
			Die();
		}
	}
	public virtual void Die () {
		dead = true;
		menuTime = Time.time + menuDelay;
	}
	public virtual void OnGUI () {
		if (dead) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redWindow);
		}
		GUI.skin = guiSkin;
		GUI.Label(new Rect(Screen.width * 0.862f, Screen.height * 0, Screen.width * 0.15f, Screen.height / 8), healthPoints.ToString("F0"));
	}
}
