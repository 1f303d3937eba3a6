/*
 * Tracks networked health for an object tagged "Marionette". A lethal RPC hit sends the shooter's
 * score message to "Score", and on the owner it plays a scream, spawns a corpse with its camera on
 * and destroys the original. The owner also sees a red overlay for about a second after each hit.
 */
using UnityEngine;

public class MarionetteHealth : Photon.MonoBehaviour {
	
	public int marionettehealth = 100;

	public AudioClip scream;

	public Transform mySpawnSpot;
	public Texture redWindow;
	private float hitEffectTime;


	[RPC]
	public void ApplyMarionetteDamage (int damage, int shooterID) 
	{
		// Returning once health is at or below zero keeps later hits from scoring or dying a
		// second time.
		if(marionettehealth <= 0) return;
		marionettehealth -= damage;
		if(photonView.isMine) hitEffectTime=1;
		if(marionettehealth <= 0) 
		{
			if(shooterID == 1)
				GameObject.Find("Score").SendMessage("FreddyScore");
			if(shooterID == 2)
				GameObject.Find("Score").SendMessage("ChicaScore");
			if(shooterID == 3)
				GameObject.Find("Score").SendMessage("FoxyScore");
			if(shooterID == 4)
				GameObject.Find("Score").SendMessage("PlayerScore");
			if(shooterID == 5)
				GameObject.Find("Score").SendMessage("BonnieScore");
			if(shooterID == 6)
				GameObject.Find("Score").SendMessage("TFreddyScore");
			if(shooterID == 7)
				GameObject.Find("Score").SendMessage("TBonnieScore");
			if(shooterID == 8)
				GameObject.Find("Score").SendMessage("TChicaScore");
			if(shooterID == 9)
				GameObject.Find("Score").SendMessage("BBScore");
			// IDs 10 and 11 both credit "MangleScore", while 13 and 16 have no branch, so kills by
			// those IDs score nothing.
			if(shooterID == 10)
				GameObject.Find("Score").SendMessage("MangleScore");
			if(shooterID == 11)
				GameObject.Find("Score").SendMessage("MangleScore");
			if(shooterID == 15)
				GameObject.Find("Score").SendMessage("WBonnieScore");
			if(shooterID == 14)
				GameObject.Find("Score").SendMessage("WChicaScore");
			if(shooterID == 12)
				GameObject.Find("Score").SendMessage("WFoxScore");
			if(shooterID == 17)
				GameObject.Find("Score").SendMessage("FreddyScore");
			MarionetteDie();
		}
	}
	
	[RPC]
	public void GiveMarionetteHealth (int health) 
	{
		marionettehealth += health;
	}
	
	public void MarionetteDie () 
	{
		if(photonView.isMine) 
		{
			if(gameObject.tag == "Marionette") 
			{
				// PlayClipAtPoint plays from its own temporary object, so the scream continues
				// after this object is destroyed below.
				AudioSource.PlayClipAtPoint(scream, transform.position);
				var corpse = PhotonNetwork.Instantiate("DEADMARIONETTE", mySpawnSpot.transform.position, mySpawnSpot.transform.rotation, 0);
				corpse.GetComponentInChildren<Camera>().enabled = true;
				PhotonNetwork.Destroy(gameObject);
			}
		}
	}
	public void OnGUI () 
	{
		if(gameObject.tag == "Marionette") 
		{
			if(Event.current.type == EventType.Repaint) hitEffectTime-= Time.deltaTime;
			if(! (hitEffectTime <= 0))
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),redWindow);
		}
	}
	public void Update () 
	{
		// Every frame, on every client holding this component, it finds "Canvas" by name and sends
		// "Disablethishit" upward from it.
		GameObject.Find("Canvas").SendMessageUpwards("Disablethishit");
	}
	
}
