/*
 * Health for a networked character that answers the ApplyFreddyDamage RPC with its own counter,
 * gfhealth. A killing hit sends the shooter's score message to the Score object and calls GFDie.
 * On the owning client, and only while the object is tagged Freddy, GFDie reports FreddyDeath,
 * spawns the GFDEAD prefab at FreddySpot and destroys this object. Update messages the Canvas
 * every frame, and OnGUI draws the owner's red hit flash.
 */
using UnityEngine;

[System.Serializable]
public class GFHealth : Photon.MonoBehaviour
{
	public int gfhealth = 100;
	public Transform FreddySpot;
	public Texture redWindow;
	public GUIStyle style;
	float hitEffectTime;
	
	/// <summary>
	/// Dead objects ignore further hits. IDs 1, 6 and 17 have no branch here and add no score.
	/// </summary>
	[RPC]
	void ApplyFreddyDamage(int damage, int shooterID)
	{
		if (gfhealth <= 0) return;
		gfhealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (gfhealth <=0){
			if (shooterID == 2){
				GameObject.Find("Score").SendMessage("ChicaScore");
			}
			if (shooterID == 3){
				GameObject.Find("Score").SendMessage("FoxyScore");
			}
			if (shooterID == 4){
				GameObject.Find("Score").SendMessage("PlayerScore");
			}
			if (shooterID == 5){
				GameObject.Find("Score").SendMessage("BonnieScore");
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
			if (shooterID == 15){
				GameObject.Find("Score").SendMessage("WBonnieScore");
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
			GFDie ();
		}
	}
	
	void GFDie()
	{
		// The ownership check keeps the corpse to a single network spawn.
		if (photonView.isMine && gameObject.tag == ("Freddy"))
		{
			GameObject.Find("Score").SendMessage("FreddyDeath");
			PhotonNetwork.Instantiate("GFDEAD", FreddySpot.transform.position, FreddySpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	
	void Update(){ 
	// Looks up Canvas by name every frame and sends Disablethishit to it and its parents.
	GameObject.Find("Canvas").SendMessageUpwards("Disablethishit");
	}	
	
	void OnGUI()
	{
		if (gameObject.tag == ("Freddy")){
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
	}
}
