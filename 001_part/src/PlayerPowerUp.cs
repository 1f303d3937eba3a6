/*
 * Offers power-up and setting actions for the player. Health is sent as a buffered RPC to all
 * clients, so later joiners also receive it. Speed and sensitivity overwrite static
 * PlayerController2 values shared by every instance in this client. Hit speed is handed to
 * ApplyDamage.TurnUPFR, and the rest toggle the controller and the wait object.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPowerUp : Photon.MonoBehaviour
{
	public PlayerController2 playerController;
	public ApplyDamage apply;
	public int health = 100;
	public GameObject wait;
	public void Healthup()
	{
	 	photonView.RPC("GiveHealth", PhotonTargets.AllBuffered, health);
	}
	
	public void Speedup()
	{ 
		PlayerController2.forwardSpeed +=1;
		PlayerController2.backwardSpeed +=1;
		PlayerController2.sidestepSpeed +=1;
 	}
 	
 	public void HitSpeedup()
	{ 
		apply.TurnUPFR();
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
	
	public void NewGun()
	{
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
