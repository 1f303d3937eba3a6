/*
 * Offers power-up and setting actions. Health goes out as a buffered RPC to every client, while
 * speed and look sensitivity overwrite static PlayerController2 values shared by all its instances
 * here. The remaining methods toggle the controller and the wait object.
 */
using UnityEngine;

[System.Serializable]
public class ManglePowerUp : Photon.MonoBehaviour
{
	public PlayerController2 playerController;
	public MangleApply apply;
	public int health = 100;
	public GameObject wait;
	public void MangleHealthup()
	{
	 	photonView.RPC("GiveMangleHealth", PhotonTargets.AllBuffered, health);
	}
	
	public void MangleSpeedup()
	{ 
		PlayerController2.forwardSpeed +=1;
		PlayerController2.backwardSpeed +=1;
		PlayerController2.sidestepSpeed +=1;
 	}
 	
 	public void MangleHitSpeedup()
	{ 
		// Each call takes another 3 off fireRate, with no lower bound here.
		apply.fireRate = apply.fireRate - 3;
	}
	
	public void Sensitivity1()
	{
	 	PlayerController2.rotationSpeed = new Vector2(20,76);
	}
	
	public void Sensitivity3()
	{
	 	PlayerController2.rotationSpeed = new Vector2(190,76);
	}
	
	public void Sensitivity5()
	{
	 	PlayerController2.rotationSpeed = new Vector2(500,76);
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
