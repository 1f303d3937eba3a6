/*
 * Tracks one networked character's health, which falls through the ApplyBBDamage RPC and rises
 * through GiveBBHealth. When a hit takes health to zero or below, the shooter's ID picks a message
 * for the object named Score, and BBDie then lets only the owning client spawn the corpse and
 * destroy this object. The owner also sees a red full-screen flash for about a second after each
 * hit, drawn in OnGUI while the object is tagged BB.
 */
using UnityEngine;

[System.Serializable]
public class BBHealth : Photon.MonoBehaviour
{
	public int bbhealth = 100;
	public AudioClip scream;
	public Transform mySpawnSpot;
	public Texture redWindow;
	float hitEffectTime;
	
	/// <summary>
	/// The early return keeps a dead object from dying or scoring twice. For example, 100 health
	/// hit for 40 three times gives 60, then 20, then -20, so only the third hit kills and a fourth
	/// is ignored. IDs with no branch, such as 9, add no score.
	/// </summary>
	[RPC]
	void ApplyBBDamage(int damage, int shooterID)
	{
		if (bbhealth <= 0) return;
		bbhealth -= damage;
		if (photonView.isMine) hitEffectTime = 1f;
		if (bbhealth <=0){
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
			if (shooterID == 10){
				GameObject.Find("Score").SendMessage("MangleScore");
			}
			if (shooterID == 11){
				GameObject.Find("Score").SendMessage("MangleScore");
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
			if (shooterID == 14){
				GameObject.Find("Score").SendMessage("WChicaScore");
			}
			if (shooterID == 17){
				GameObject.Find("Score").SendMessage("FreddyScore");
			}
			BBDie ();
		}
	}
	
	/// <summary>
	/// Adds with no upper cap, and a negative argument subtracts.
	/// </summary>
	[RPC]
	void GiveBBHealth(int health)
	{
		bbhealth += health;
	}
	
	void BBDie()
	{
		// Every client runs the RPC, but only the owner takes this branch, so the corpse is
		// network-spawned once and the scream plays only on that machine.
		if (photonView.isMine && gameObject.tag == ("BB"))
		{
			AudioSource.PlayClipAtPoint(scream, transform.position);
			PhotonNetwork.Instantiate("DEADBB", mySpawnSpot.transform.position, mySpawnSpot.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
	void OnGUI()
	{
		if (gameObject.tag == ("BB")){
		// OnGUI runs for several events per frame, so the timer counts down only on Repaint, once
		// per frame.
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if( hitEffectTime <= 0 ) return;
		// Flash the screen while the hit effect lasts
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), redWindow );
		}
	}
}
