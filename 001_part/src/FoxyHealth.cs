/*
 * Health for networked characters tagged Foxy or WFox. The ApplyFoxyDamage RPC subtracts damage,
 * and a killing hit sends the shooter's score message to the Score object. FoxDie or WFoxDie,
 * chosen by tag, then lets the owning client replace this object with a corpse spawned at FoxSpot.
 * OnGUI shows the owner a red flash for about a second after each hit.
 */
using UnityEngine;

[System.Serializable]
public class FoxyHealth : Photon.MonoBehaviour
{
	public int foxhealth = 100;
	public AudioClip scream;
	public Transform FoxSpot;
	public Texture redWindow;
	float hitEffectTime;
	
	/// <summary>
	/// The guard makes death happen once. 10 health and 10 damage reach exactly 0, which already
	/// counts as a kill. IDs 3, 12 and 17 have no branch and add no score.
	/// </summary>
	[RPC]
	void ApplyFoxyDamage(int damage, int shooterID)
	{
		if (foxhealth <= 0) return;
		foxhealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (foxhealth <=0){
			if (shooterID == 1){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			if (shooterID == 2){
				GameObject.Find("Score").SendMessage("ChicaScore");
			}
			if (shooterID == 4){
				GameObject.Find("Score").SendMessage("PlayerScore");
			}
			if (shooterID == 5){
				GameObject.Find("Score").SendMessage("BonnieScore");
			}
			if (shooterID == 6){
				GameObject.Find("Score").SendMessage("TFreddyScore");
			}
			if (shooterID == 7){
				GameObject.Find("Score").SendMessage("TBonnieScore");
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
			if (shooterID == 15){
				GameObject.Find("Score").SendMessage("WBonnieScore");
			}
			if (shooterID == 14){
				GameObject.Find("Score").SendMessage("WChicaScore");
			}
			if (gameObject.tag == "Foxy"){
				FoxDie ();
			}
			if (gameObject.tag == "WFox"){
				WFoxDie ();
			}
		
		}
	}
	
	[RPC]
	void GiveFoxyHealth(int health)
	{
		foxhealth += health;
	}
	
	void FoxDie()
	{
		// Only the owner runs this, so the corpse is spawned once on the network; only the Foxy
		// variant also reports FoxyDeath to Score.
		if (photonView.isMine && gameObject.tag == ("Foxy"))
		{
			GameObject.Find("Score").SendMessage("FoxyDeath");
			PhotonNetwork.Instantiate("FOXYDEAD", FoxSpot.transform.position, FoxSpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void WFoxDie()
	{
		if (photonView.isMine && gameObject.tag == ("WFox"))
		{
			PhotonNetwork.Instantiate("DEADWFOX", FoxSpot.transform.position, FoxSpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void OnGUI()
	{
		if (gameObject.tag == ("Foxy")){
		// Counted down on Repaint only, once per frame.
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("WFox")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
	}
	void Update () 
	{
	}
}
