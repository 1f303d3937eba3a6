/*
 * Handles health for networked characters tagged Bonnie, TBonnie or WBonnie. The ApplyBonnieDamage
 * RPC subtracts damage, and when health reaches zero the shooter's ID selects a score message for
 * the Score object before the tag chooses which death routine runs. Each death routine acts only
 * on the owning client, replacing this object with a network-spawned corpse at mySpawnSpot. OnGUI
 * flashes a red overlay for about a second after the owner is hit, and Update messages the Canvas
 * object every frame.
 */
using UnityEngine;

[System.Serializable]
public class BonnyHealth : Photon.MonoBehaviour
{
	public int bonnyhealth = 100;
	public AudioClip scream;
	public Transform mySpawnSpot;
	public Texture redWindow;
	float hitEffectTime;
	
	/// <summary>
	/// The guard stops repeated kills: with 30 health, a 50-damage hit leaves -20 and triggers
	/// death once. Score messages go out on every client that runs the RPC, while the death
	/// routines below act only for the owner.
	/// </summary>
	[RPC]
	void ApplyBonnieDamage(int damage, int shooterID)
	{
		if (bonnyhealth <= 0) return;
		bonnyhealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (bonnyhealth <=0){
			if (shooterID == 1){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			if (shooterID == 2){
				GameObject.Find("Score").SendMessage("ChicaScore");
			}
			if (shooterID == 3){
				GameObject.Find("Score").SendMessage("FoxyScore");
			}
			if (shooterID == 4){
				GameObject.Find("Score").SendMessage("PlayerScore");
			}
			if (shooterID == 6){
				GameObject.Find("Score").SendMessage("TFreddyScore");
			}
			if (shooterID == 8){
				GameObject.Find("Score").SendMessage("TChicaScore");
			}
			if (shooterID == 9){
				GameObject.Find("Score").SendMessage("BBScore");
			}
			if (shooterID == 10){
				GameObject.Find("Score").SendMessage("MangleScore");
			}
			if (shooterID == 11){
				GameObject.Find("Score").SendMessage("MangleScore");
			}
			if (shooterID == 13){
				GameObject.Find("Score").SendMessage("MarionetteScore");
			}
			if (shooterID == 14){
				GameObject.Find("Score").SendMessage("WChicaScore");
			}
			if (shooterID == 12){
				GameObject.Find("Score").SendMessage("WFoxScore");
			}
			if (shooterID == 17){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			// Tags are checked separately, so an object with any other tag loses health and scores
			// its killer but is never destroyed here.
			if (gameObject.tag == "Bonnie"){
				bonnyDie ();
			} 
			if (gameObject.tag == "TBonnie"){
				tbonnyDie ();
			}
			if (gameObject.tag == "WBonnie"){
				wbonnyDie ();
			}
		}
	}
	
	[RPC]
	void GiveBonnieHealth(int health)
	{
		bonnyhealth += health;
	}
	
	/// <summary>
	/// Only this variant also tells Score about the death.
	/// </summary>
	void bonnyDie()
	{
		if (photonView.isMine && gameObject.tag == ("Bonnie"))
		{
			GameObject.Find("Score").SendMessage("BonnieDeath");
			AudioSource.PlayClipAtPoint(scream, transform.position);
			PhotonNetwork.Instantiate("DEADBON", mySpawnSpot.transform.position, mySpawnSpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void tbonnyDie()
	{
		if (photonView.isMine && gameObject.tag == ("TBonnie"))
		{
			AudioSource.PlayClipAtPoint(scream, transform.position);
			GameObject deadtb = PhotonNetwork.Instantiate("DEADTBON", mySpawnSpot.transform.position, mySpawnSpot.transform.rotation, 0);
			// Turns on the first Camera under the corpse so the owner keeps a view once this
			// object is destroyed.
			deadtb.GetComponentInChildren<Camera>().enabled = true;
			PhotonNetwork.Destroy(gameObject);
		}
	}
	void wbonnyDie()
	{
		if (photonView.isMine && gameObject.tag == ("WBonnie"))
		{
			AudioSource.PlayClipAtPoint(scream, transform.position);
			GameObject deadwb = PhotonNetwork.Instantiate("DEADWBON", mySpawnSpot.transform.position, mySpawnSpot.transform.rotation, 0);
			deadwb.GetComponentInChildren<Camera>().enabled = true;
			PhotonNetwork.Destroy(gameObject);
		}
	}
	void OnGUI()
	{
		if (gameObject.tag == ("Bonnie")){
			// Counts down only on Repaint, once per frame. The return inside a block ends the
			// whole method, which has no effect on the other blocks because an object carries one
			// tag.
			if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
			if( hitEffectTime <= 0 ) return;
			// Flash the screen while the hit effect lasts
			GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("TBonnie")){
			if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
			if( hitEffectTime <= 0 ) return;
			// Flash the screen while the hit effect lasts
			GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("WBonnie")){
			if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
			if( hitEffectTime <= 0 ) return;
			// Flash the screen while the hit effect lasts
			GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
	}
	void Update () 
	{
	// Runs every frame, finding Canvas by name each time and sending Disablethishit to it and its
	// parents.
	GameObject.Find("Canvas").SendMessageUpwards("Disablethishit");
	}
}
