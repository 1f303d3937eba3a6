using UnityEngine;
using System.Collections;

public class OfflineHealth : MonoBehaviour {
/// <summary>
/// Static, so the value survives scene reloads; Start refills it when the level starts again.
/// </summary>
public static int Health = 100;
public Texture2D redWindow;
public Texture2D deadTexture;
public GameObject audBox;
private float hitEffectTime;
public AudioClip pain;
public GUISkin guiSkin;
public GameObject WeaponAnim;
public static bool dead;
	void Start() {
		Health = 100;
		dead = false;
	}
	/// <summary>
	/// Each hit costs 25, so four hits take a fresh 100 to 0 and the fifth call would go negative
	/// before Update clamps it.
	/// </summary>
	void RecieveDamage() {
			hitEffectTime = 1f;
			audBox.GetComponent<AudioSource>().PlayOneShot(pain); 
			Health -= 25;
			PlayAnim();
	}
void Update() {
            // Clamp first so the label never shows a negative number between a hit and the death
            // check.
            if (Health < 0) {
                Health = 0;
            }
           
            // The static dead flag keeps Die from running again every frame; like Health, Start
            // resets it when the level starts again.
            if (Health <= 0 && !dead) {
                Die ();            
            }
	}
	void Die() {
		dead = true;
		// Find returns only active objects, so a second Die with the object already off would
		// throw.
		GameObject.Find ("ToBeTurnedOff").SetActive (false);
        StartCoroutine (Wait ());
	}
void OnGUI() {
			// OnGUI can run several times a frame, so the one-second flash is counted down on the
			// repaint only.
			if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
			if (hitEffectTime > 0) {
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), redWindow);
		}
			
				GUI.skin = guiSkin;

				GUI.Label (new Rect (Screen.width * 0.862f, Screen.height * 0f, Screen.width * 0.15f, Screen.height / 8f), Health.ToString("F0"));
		
        if (dead) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), deadTexture);
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 20, 200, 40), "Try Again?")) {
                Application.LoadLevel(0);
            }
		}
}
public void PlayAnim() {
        
		WeaponAnim.GetComponent<Animation>().Play("CameraHit");
}
	IEnumerator Wait()
    {
    // Two-second delay before the reverb object is switched off after death.
    yield return new WaitForSeconds(2);
        GameObject.Find("reverb").SetActive(false);
    }
}
