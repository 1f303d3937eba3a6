using UnityEngine;

/// <summary>
/// Power-up choices for this player; the speed and look changes write static values that
/// the whole client shares.
/// </summary>
[System.Serializable]
public class MarionettePowerUp : Photon.MonoBehaviour
{
	public PlayerController2 playerController;
	public Marionetteshoot marionetteShoot;
	public MarionetteApply apply;
	public int health = 100;
	public GameObject wait;
	public void MarionetteHealthup()
	{
	 	// AllBuffered replays this call to players who join later, so they also receive the health
	 	// grant.
	 	photonView.RPC("GiveMarionetteHealth", PhotonTargets.AllBuffered, health);
	}
	
	public void MarionetteSpeedup()
	{ 
		PlayerController2.forwardSpeed +=1;
		PlayerController2.backwardSpeed +=1;
		PlayerController2.sidestepSpeed +=1;
 	}
 	
 	public void MarionetteHitSpeedup()
	{ 
		// Each call subtracts another 0.15 from the attack's fireRate, with no lower bound here.
		apply.fireRate -=0.15f;
 	}
	
	public void Sensitivity1()
	{
	 	PlayerController2.rotationSpeed = new Vector2(20,75);
	}
	
	public void Sensitivity3()
	{
	 	PlayerController2.rotationSpeed = new Vector2(190,75);
	}
	
	public void Sensitivity5()
	{
	 	PlayerController2.rotationSpeed = new Vector2(400,75);
	}
	
	public void TurnonPC()
	{
	 	playerController.enabled = true ;
	}
	
	public void TurnoffPC()
	{
	 	playerController.enabled = false;
	}
	
	public void Pauseison()
	{
	 	wait.active = true;
	}
	
	public void Pauseisoff()
	{
	 	wait.active = false;
	}
}
