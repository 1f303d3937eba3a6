/*
 * Five per-character menu behaviours with nearly the same members. Each one sends a buffered
 * health RPC, raises the shared movement speeds, lowers fireRate on its linked attack component,
 * sets a mouse-sensitivity preset, and switches the player controller on or off. All but Chica can
 * also show or hide a pause object. Speed and sensitivity are static fields on PlayerController2,
 * so they affect every controller in the running client, not just pc.
 */
using System;
using UnityEngine;

[Serializable]
public class BBPowerUp : Photon.MonoBehaviour
{
    public PlayerController2 pc;
    
    public BBApply apply;
    
    /// <summary>
    /// The value sent with the health RPC. The constructor sets 100 as the default, and a
    /// serialized value set in the inspector replaces it.
    /// </summary>
    public int health;
    
    public GameObject wait;
    
    public BBPowerUp() : base()
    {
        health = 100;
    }

    public virtual void BBHealthup()
    {
        // AllBuffered runs GiveBBHealth on every client, this one included, and replays it to
        // clients who join later.
        photonView.RPC("GiveBBHealth", PhotonTargets.AllBuffered, health);
    }

    public virtual void BBSpeedup()
    {
        // These are static fields, so each call raises the speeds for every PlayerController2 by
        // 1, with no upper limit. Three calls take a forward speed of s to s+3.
        PlayerController2.forwardSpeed += 1;
        PlayerController2.backwardSpeed += 1;
        PlayerController2.sidestepSpeed += 1;
    }

    public virtual void BBHitSpeedup()
    {
        // Takes 3 off fireRate on each call with no floor, so any fireRate under 3 becomes
        // negative.
        apply.fireRate = apply.fireRate - 3;
    }

    public virtual void Sensitivity1()
    {
        // Replaces the whole rotationSpeed vector instead of adding to it. In this class only x
        // changes between presets, while y stays at 75.
        PlayerController2.rotationSpeed = new Vector2(20, 75);
    }

    public virtual void Sensitivity3()
    {
        PlayerController2.rotationSpeed = new Vector2(190, 75);
    }

    public virtual void Sensitivity5()
    {
        PlayerController2.rotationSpeed = new Vector2(400, 75);
    }

    public virtual void TurnonPC()
    {
        // The pc field must be assigned, because enabling it switches the controller back on.
        pc.enabled = true;
    }

    public virtual void TurnoffPC()
    {
        pc.enabled = false;
    }

    public virtual void Pauseison()
    {
        // Shows the wait object; Pauseisoff hides it again.
        wait.active = true;
    }

    public virtual void Pauseisoff()
    {
        wait.active = false;
    }
}

[Serializable]
public class BonniePowerUp : Photon.MonoBehaviour
{
    public PlayerController2 pc;
    
    public BonnieFire apply;
    
    public int health;
    
    public GameObject wait;
    
    public BonniePowerUp() : base()
    {
        health = 100;
    }

    public virtual void BonnieHealthup()
    {
        // Buffered with AllBuffered, so clients who join later also receive Bonnie's health value.
        photonView.RPC("GiveBonnieHealth", PhotonTargets.AllBuffered, health);
    }

    public virtual void BonnieSpeedup()
    {
        // The same shared static speed increase, +1 per call on all three axes.
        PlayerController2.forwardSpeed += 1;
        PlayerController2.backwardSpeed += 1;
        PlayerController2.sidestepSpeed += 1;
    }

    public virtual void BonnieHitSpeedup()
    {
        // Subtracts 3 from BonnieFire's fireRate with no lower bound.
        apply.fireRate = apply.fireRate - 3;
    }

    public virtual void Sensitivity1()
    {
        PlayerController2.rotationSpeed = new Vector2(20, 75);
    }

    public virtual void Sensitivity3()
    {
        PlayerController2.rotationSpeed = new Vector2(190, 75);
    }

    public virtual void Sensitivity5()
    {
        PlayerController2.rotationSpeed = new Vector2(400, 75);
    }

    public virtual void TurnonPC()
    {
        pc.enabled = true;
    }

    public virtual void TurnoffPC()
    {
        pc.enabled = false;
    }

    public virtual void Pauseison()
    {
        wait.active = true;
    }

    public virtual void Pauseisoff()
    {
        wait.active = false;
    }
}

/// <summary>
/// Same shape as the other power-ups, but it has no wait field and so no pause toggles.
/// </summary>
[Serializable]
public class ChicaPowerUp : Photon.MonoBehaviour
{
    public PlayerController2 pc;
    
    public ChicaApply apply;
    
    public int health;
    
    public ChicaPowerUp() : base()
    {
        health = 100;
    }

    public virtual void ChicaHealthup()
    {
        // Sends GiveChicaHealth with the current health value to every client, buffered for
        // clients who join later.
        photonView.RPC("GiveChicaHealth", PhotonTargets.AllBuffered, health);
    }

    public virtual void ChicaSpeedup()
    {
        PlayerController2.forwardSpeed += 1;
        PlayerController2.backwardSpeed += 1;
        PlayerController2.sidestepSpeed += 1;
    }

    public virtual void ChicaHitSpeedup()
    {
        // Lowers ChicaApply's fireRate by 3 on each call, with no floor.
        apply.fireRate = apply.fireRate - 3;
    }

    public virtual void Sensitivity1()
    {
        PlayerController2.rotationSpeed = new Vector2(20, 75);
    }

    public virtual void Sensitivity3()
    {
        PlayerController2.rotationSpeed = new Vector2(190, 75);
    }

    public virtual void Sensitivity5()
    {
        PlayerController2.rotationSpeed = new Vector2(400, 75);
    }

    public virtual void TurnonPC()
    {
        pc.enabled = true;
    }

    public virtual void TurnoffPC()
    {
        pc.enabled = false;
    }
}

[Serializable]
public class FoxyPowerUp : Photon.MonoBehaviour
{
    public PlayerController2 pc;
    
    public FoxApply apply;
    
    public int health;
    
    public GameObject wait;
    
    public FoxyPowerUp() : base()
    {
        health = 100;
    }

    public virtual void FoxyHealthup()
    {
        // Sends GiveFoxyHealth to every client, buffered.
        photonView.RPC("GiveFoxyHealth", PhotonTargets.AllBuffered, health);
    }

    public virtual void FoxySpeedup()
    {
        PlayerController2.forwardSpeed += 1;
        PlayerController2.backwardSpeed += 1;
        PlayerController2.sidestepSpeed += 1;
    }

    public virtual void FoxyHitSpeedup()
    {
        // Lowers FoxApply's fireRate by 3 on each call.
        apply.fireRate = apply.fireRate - 3;
    }

    public virtual void Sensitivity1()
    {
        // Foxy's presets change both axes, unlike the BB and Bonnie presets, which keep y at 75.
        PlayerController2.rotationSpeed = new Vector2(20, 76);
    }

    public virtual void Sensitivity3()
    {
        PlayerController2.rotationSpeed = new Vector2(190, 100);
    }

    public virtual void Sensitivity5()
    {
        PlayerController2.rotationSpeed = new Vector2(500, 125);
    }

    public virtual void TurnonPC()
    {
        pc.enabled = true;
    }

    public virtual void TurnoffPC()
    {
        pc.enabled = false;
    }

    public virtual void Pauseison()
    {
        wait.active = true;
    }

    public virtual void Pauseisoff()
    {
        wait.active = false;
    }
}

[Serializable]
public class FreddyPowerUp : Photon.MonoBehaviour
{
    public PlayerController2 pc;
    
    public FreddyApply apply;
    
    public int health;
    
    public GameObject wait;
    
    public FreddyPowerUp() : base()
    {
        health = 100;
    }

    public virtual void FreddyHealthup()
    {
        // Sends GiveFreddyHealth to every client and keeps it buffered for clients who join later.
        photonView.RPC("GiveFreddyHealth", PhotonTargets.AllBuffered, health);
    }

    public virtual void FreddySpeedup()
    {
        PlayerController2.forwardSpeed += 1;
        PlayerController2.backwardSpeed += 1;
        PlayerController2.sidestepSpeed += 1;
    }

    public virtual void FreddyHitSpeedup()
    {
        // Lowers FreddyApply's fireRate by 3 on each call, with no floor.
        apply.fireRate = apply.fireRate - 3;
    }

    public virtual void Sensitivity1()
    {
        PlayerController2.rotationSpeed = new Vector2(20, 75);
    }

    public virtual void Sensitivity3()
    {
        // Freddy keeps y at 75 only in the lowest preset; this preset and Sensitivity5 raise it.
        PlayerController2.rotationSpeed = new Vector2(190, 100);
    }

    public virtual void Sensitivity5()
    {
        PlayerController2.rotationSpeed = new Vector2(400, 120);
    }

    public virtual void TurnonPC()
    {
        pc.enabled = true;
    }

    public virtual void TurnoffPC()
    {
        pc.enabled = false;
    }

    public virtual void Pauseison()
    {
        // Shows the wait object until Pauseisoff hides it again.
        wait.active = true;
    }

    public virtual void Pauseisoff()
    {
        wait.active = false;
    }
}
