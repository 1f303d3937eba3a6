/*
 * Keeps Photon-synced hit points for an object tagged "Mangle" or "OMangle". Damage and healing
 * arrive as RPCs. The killing blow credits the shooter through the "Score" object, and on the
 * owning client only the object is swapped for a corpse prefab. OnGUI then shows a full-screen red
 * overlay for about a second after the owner is hit.
 */
using UnityEngine;

public class MangleHealth : Photon.MonoBehaviour {
	public int manglehealth = 100;
	public Transform MangleSpot;
	public Texture redWindow;
	public GUIStyle style;
	private float hitEffectTime;

	[RPC]
	public void ApplyMangleDamage (int damage, int shooterID) 
	{
		// This guard keeps hits on an already dead object from scoring again: with 100 health and
		// 30 damage per hit, the fourth hit reaches -20 and scores, and a fifth returns here.
		if(manglehealth <= 0) return;
		manglehealth -= damage;
		if(photonView.isMine) hitEffectTime=1;
		if(manglehealth <= 0) 
		{
			// Shooter 17 credits the same as shooter 1, and IDs with no branch, such as 10, 11 and
			// 16, kill without scoring.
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
			if(shooterID == 13)
				GameObject.Find("Score").SendMessage("MarionetteScore");
			if(shooterID == 15)
				GameObject.Find("Score").SendMessage("WBonnieScore");
			if(shooterID == 14)
				GameObject.Find("Score").SendMessage("WChicaScore");
			if(shooterID == 12)
				GameObject.Find("Score").SendMessage("WFoxScore");
			if(shooterID == 17)
				GameObject.Find("Score").SendMessage("FreddyScore");
			MangleDie();
		}
	}
	[RPC]
	public void GiveMangleHealth (int health) 
	{
		// There is no upper limit, and a negative amount lowers health without any death check.
		manglehealth += health;
	}

	public void MangleDie () 
	{
		if(photonView.isMine) 
		{
			if(gameObject.tag == "Mangle") 
			{
				var corpse = PhotonNetwork.Instantiate("DEADMANGLE", MangleSpot.transform.position, MangleSpot.transform.rotation, 0);
				// Only the "Mangle" corpse gets its child camera enabled; the "OMangle" branch
				// spawns its corpse as is.
				corpse.GetComponentInChildren<Camera>().enabled = true;
				PhotonNetwork.Destroy(gameObject);
			}
			if(gameObject.tag == "OMangle") 
			{
				PhotonNetwork.Instantiate("DEADOMANGLE", MangleSpot.transform.position, MangleSpot.transform.rotation, 0);
				PhotonNetwork.Destroy(gameObject);
			}
		}
	}
	
	public void OnGUI () 
	{
		if(gameObject.tag == "Mangle") 
		{
			// OnGUI can run several times a frame, so the timer counts down only on Repaint; at 60
			// frames per second a value of 1 lasts about 60 frames.
			if(Event.current.type == EventType.Repaint) hitEffectTime-= Time.deltaTime;
			if(! (hitEffectTime <= 0))
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),redWindow);
		}
		if(gameObject.tag == "OMangle") 
		{
			if(Event.current.type == EventType.Repaint) hitEffectTime-= Time.deltaTime;
			if(! (hitEffectTime <= 0))
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),redWindow);
		}
	}

	public void Update () {
	}
}
