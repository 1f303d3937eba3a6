/*
 * Health for networked characters tagged Chica, TChica or WChica, lowered by the ApplyChicaDamage
 * RPC and raised by GiveChicaHealth. A killing hit sends the shooter's score message to the object
 * named Score. The tag then selects one of three death routines that, on the owning client only,
 * spawn a corpse at chicaspot through PhotonNetwork and destroy this object. After each hit the
 * owner sees a red overlay for about a second, timed down in OnGUI.
 */
using UnityEngine;

[System.Serializable]
public class ChicaHealth : Photon.MonoBehaviour
{
	public int chicahealth = 100;
	public AudioClip scream;
	public Transform chicaspot;
	public Texture redWindow;
	float hitEffectTime;
	
	/// <summary>
	/// Already-dead objects ignore further hits. Shooter IDs 2, 8 and 14 have no branch here, so a
	/// kill by them adds no score.
	/// </summary>
	[RPC]
	void ApplyChicaDamage(int damage, int shooterID)
	{
		if (chicahealth <= 0) return;
		chicahealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (chicahealth <=0){
			if (shooterID == 5){
				GameObject.Find("Score").SendMessage("BonnieScore");
			}
			if (shooterID == 4){
				GameObject.Find("Score").SendMessage("PlayerScore");
			}
			if (shooterID == 3){
				GameObject.Find("Score").SendMessage("FoxyScore");
			}
			if (shooterID == 1){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			if (shooterID == 7){
				GameObject.Find("Score").SendMessage("TBonnieScore");
			}
			if (shooterID == 6){
				GameObject.Find("Score").SendMessage("TFreddyScore");
			}
			if (shooterID == 10){
				GameObject.Find("Score").SendMessage("MangleScore");
			}
			if (shooterID == 11){
				GameObject.Find("Score").SendMessage("MangleScore");
			}
			if (shooterID == 9){
				GameObject.Find("Score").SendMessage("BBScore");
			}
			if (shooterID == 12){
				GameObject.Find("Score").SendMessage("WFoxScore");
			}
			if (shooterID == 13){
				GameObject.Find("Score").SendMessage("MarionetteScore");
			}
			if (shooterID == 15){
				GameObject.Find("Score").SendMessage("WBonnieScore");
			}
			if (shooterID == 17){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			if (gameObject.tag == "Chica"){
				chicaDie ();
			}
			if (gameObject.tag == "TChica"){
				tchicaDie ();
			}
			if (gameObject.tag == "WChica"){
				wchicaDie ();
			}
		}
	}
	
	/// <summary>
	/// Nothing caps the value: 100 health plus a 50 heal gives 150.
	/// </summary>
	[RPC]
	void GiveChicaHealth(int health)
	{
		chicahealth += health;
	}
	void chicaDie()
	{
		// Every client runs the RPC, but only the owner takes this branch, so PhotonNetwork spawns
		// one corpse for everyone and the destroy comes from the object's owner.
		if (photonView.isMine && gameObject.tag == ("Chica"))
		{
			GameObject.Find("Score").SendMessage("ChicaDeath");
			PhotonNetwork.Instantiate("CHICADEAD", chicaspot.transform.position, chicaspot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void tchicaDie()
	{
		if (photonView.isMine && gameObject.tag == ("TChica"))
		{
			GameObject deadtc = PhotonNetwork.Instantiate("DEADTCHICA", chicaspot.transform.position, chicaspot.transform.rotation, 0);
			// Enables the corpse's first child Camera so the owner keeps a view after this object
			// is destroyed.
			deadtc.GetComponentInChildren<Camera>().enabled = true;
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void wchicaDie()
	{
		if (photonView.isMine && gameObject.tag == ("WChica"))
		{
			GameObject deadwc = PhotonNetwork.Instantiate("DEADWCHICA", chicaspot.transform.position, chicaspot.transform.rotation, 0);
			deadwc.GetComponentInChildren<Camera>().enabled = true;
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void OnGUI()
	{
		if (gameObject.tag == ("Chica")){
		// Decrements only on Repaint so the one-second timer falls once per frame, even though
		// OnGUI is called several times.
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("TChica")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
		if (gameObject.tag == ("WChica")){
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
