/*
 * Health for networked characters tagged Freddy, TFreddy, GFreddy, GFreddy2 or SFreddy, driven by
 * the ApplyFreddyDamage and GiveFreddyHealth RPCs. When a hit takes health to zero or below, the
 * shooter's ID picks a score message for the object named Score, and the tag then picks one of
 * five death routines. Each routine checks ownership and tag again, so only the owning client
 * spawns a corpse prefab at FreddySpot through PhotonNetwork and destroys this object. The owner
 * also sees a red full-screen flash for about a second after being hit, timed in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class FreddyHealth : Photon.MonoBehaviour
{
	public int freddyhealth = 100;
	public Transform FreddySpot;
	public Texture redWindow;
	public GUIStyle style;
	float hitEffectTime;
	/// <summary>
	/// Played at the dying object's position by the GFreddy, GFreddy2 and SFreddy death routines.
	/// </summary>
	public AudioClip yell;
	
	/// <summary>
	/// Health at or below zero means dead, so later hits return at once. For example, 100 health
	/// hit for 60 twice goes to 40, then to -20, which kills. IDs 1, 6, 15 and 17 have no branch,
	/// so those kills add no score.
	/// </summary>
	[RPC]
	void ApplyFreddyDamage(int damage, int shooterID)
	{
		if (freddyhealth <= 0) return;
		freddyhealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (freddyhealth <=0){
			if (shooterID == 5){
				GameObject.Find("Score").SendMessage("BonnieScore");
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
			if (shooterID == 14){
				GameObject.Find("Score").SendMessage("WChicaScore");
			}
			if (shooterID == 12){
				GameObject.Find("Score").SendMessage("WFoxScore");
			}
			
			// Tags are tested one by one, so an object with none of these five tags scores its
			// killer but is not removed.
			if (gameObject.tag == "Freddy"){
				FreddyDie ();
			}
			if (gameObject.tag == "TFreddy"){
				ToyFreddyDie ();
			}
			if (gameObject.tag == "GFreddy"){
				GFreddyDie ();
			}
			if (gameObject.tag == "GFreddy2"){
				GFreddyDie2 ();
			}
			if (gameObject.tag == "SFreddy"){
				SFreddyDie ();
			}
		}
	}
	
	/// <summary>
	/// Adds with no cap; a negative value subtracts.
	/// </summary>
	[RPC]
	void GiveFreddyHealth(int health)
	{
		freddyhealth += health;
	}
	
	void FreddyDie()
	{
		// Only this routine reports the death to Score.
		if (photonView.isMine && gameObject.tag == ("Freddy"))
		{
			GameObject.Find("Score").SendMessage("FreddyDeath");
			PhotonNetwork.Instantiate("FREDDYDEAD", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}

	}
	
	void ToyFreddyDie()
	{
		if (photonView.isMine && gameObject.tag == ("TFreddy"))
		{
			// Enables the corpse's first child Camera so the owner keeps a view once this object
			// is destroyed.
			GameObject deadb = PhotonNetwork.Instantiate("DEADTFREDDY", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			((Camera)deadb.GetComponentInChildren(typeof(Camera))).enabled = true;
			PhotonNetwork.Destroy(gameObject);
		}
	}
		
	void GFreddyDie()
	{
		if (photonView.isMine && gameObject.tag == ("GFreddy"))
		{
			
			GameObject gf1 = PhotonNetwork.Instantiate("GFDEAD", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			// The clip plays on the owner's machine only, since it sits inside the ownership
			// check.
			AudioSource.PlayClipAtPoint(yell, transform.position);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void GFreddyDie2()
	{
		if (photonView.isMine && gameObject.tag == ("GFreddy2"))
		{
			GameObject gf2 = PhotonNetwork.Instantiate("GF2DEAD", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			AudioSource.PlayClipAtPoint(yell, transform.position);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	void SFreddyDie()
	{
		if (photonView.isMine && gameObject.tag == ("SFreddy"))
		{	
			GameObject fsdead = PhotonNetwork.Instantiate("DEADSFREDDY", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			AudioSource.PlayClipAtPoint(yell, transform.position);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void OnGUI()
	{
		if (gameObject.tag == ("Freddy")){
		// Decrements only on Repaint, once per frame. An early return ends OnGUI, which does not
		// matter because each object has one tag.
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("TFreddy")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("GFreddy")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("GFreddy2")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("SFreddy")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
	}
	
	void Update()
	{
	}
}
