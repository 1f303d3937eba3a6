/*
 * Holds Photon-synced health for player objects tagged "Player" or "Player2". ApplyDamage RPCs
 * lower it, and the hit that takes it to zero or below credits the shooter through the "Score"
 * object and calls Die. On the owning client, Die replaces the player with a networked corpse
 * prefab. OnGUI shows a red full-screen overlay for about a second after each hit on the owner.
 */
using UnityEngine;

public class OnlineHealth : Photon.MonoBehaviour {

	public int health = 100;

	public AudioClip scream;

	public Transform Spot;
	public Texture redWindow;
	private float hitEffectTime;
	public string myAttacker;

	[RPC]
	public void ApplyDamage (int damage, int shooterID) {
		// Dead players ignore further damage, so a kill is scored once: 100 health hit twice for
		// 60 reaches -20 on the second hit, and a third returns here.
		if(health <= 0) return;
		health -= damage;
		if(photonView.isMine) hitEffectTime=1;
		if(health <= 0) {
			// IDs 1 to 15 except 4, plus 17, have a branch; 17 credits like 1, and 4 or any other
			// ID kills without scoring.
			if(shooterID == 5)
				GameObject.Find("Score").SendMessage("BonnieScore");
			if(shooterID == 2)
				GameObject.Find("Score").SendMessage("ChicaScore");
			if(shooterID == 3)
				GameObject.Find("Score").SendMessage("FoxyScore");
			if(shooterID == 1)
				GameObject.Find("Score").SendMessage("FreddyScore");
			if(shooterID == 6)
				GameObject.Find("Score").SendMessage("TFreddyScore");
			if(shooterID == 7)
				GameObject.Find("Score").SendMessage("TBonnieScore");
			if(shooterID == 8)
				GameObject.Find("Score").SendMessage("TChicaScore");
			if(shooterID == 9)
				GameObject.Find("Score").SendMessage("BBScore");
			if(shooterID == 10)
				GameObject.Find("Score").SendMessage("MangleScore");
			if(shooterID == 11)
				GameObject.Find("Score").SendMessage("MangleScore");
			if(shooterID == 12)
				GameObject.Find("Score").SendMessage("WFoxScore");
			if(shooterID == 13)
				GameObject.Find("Score").SendMessage("MarionetteScore");
			if(shooterID == 14)
				GameObject.Find("Score").SendMessage("WChicaScore");
			if(shooterID == 15)
				GameObject.Find("Score").SendMessage("WBonnieScore");
			if(shooterID == 17)
				GameObject.Find("Score").SendMessage("FreddyScore");
			Die();
		}
	}
	
	[RPC]
	public void GiveHealth (int health) {
		// The parameter shadows the field, so "this." is needed; without it the field would never
		// change.
		this.health += health;
	}
	
	public void Die () {
		if(photonView.isMine) {
			if(gameObject.tag == "Player") {
				// Only "Player" reports "PlayerDeath" to the score object; "Player2" dies without
				// it, and neither corpse gets a camera enabled.
				GameObject.Find("Score").SendMessage("PlayerDeath");
				AudioSource.PlayClipAtPoint(scream, transform.position);
				PhotonNetwork.Instantiate("DEAD", Spot.transform.position, Spot.transform.rotation, 0);
				PhotonNetwork.Destroy(gameObject);
			}
			if(gameObject.tag == "Player2") {
				AudioSource.PlayClipAtPoint(scream, transform.position);
				PhotonNetwork.Instantiate("DEAD2", Spot.transform.position, Spot.transform.rotation, 0);
				PhotonNetwork.Destroy(gameObject);
			}
		}
	}
	
	public void OnGUI () {
		if(gameObject.tag == "Player") {
			// The timer drops only on Repaint events, because OnGUI can be called more than once
			// per frame.
			if(Event.current.type == EventType.Repaint) hitEffectTime-= Time.deltaTime;
			if(! (hitEffectTime <= 0))
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),redWindow);
		}
		if(gameObject.tag == "Player2") {
			if(Event.current.type == EventType.Repaint) hitEffectTime-= Time.deltaTime;
			if(! (hitEffectTime <= 0))
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),redWindow);
		}
	}
	public void Update () {
	}
	/// <summary>
	/// These bodies are empty, so "Turnoffshoot" or "Turnonshoot" messages sent to this object are
	/// received and do nothing.
	/// </summary>
	public void Turnoffshoot () {
	}
	public void Turnonshoot () {
	}
}
