using UnityEngine;
 
public class Health : MonoBehaviour
{
    private float currentHitPoints;
    public float hitPoints = 100;
 
    private void Start()
    {
        currentHitPoints = hitPoints;
    }
 
    /// <summary>
    /// Damage is not clamped. Points can go below zero, and each later call at or below zero calls
    /// Die again.
    /// </summary>
    [RPC]
    public void TakeDamage(float amt)
    {
        currentHitPoints -= amt;
 
        if (currentHitPoints <= 0)
        {
            Die();
        }
    }
 
    private void Die()
    {
        if (GetComponent<PhotonView>().instantiationId == 0)
        {
            //Destroy if we didn't have an ID (was placed in the scene)
            Destroy(gameObject);
        }
        else
        {
            //Otherwise, call destroy over the network
            //Only the owner will send the Destroy
            if (GetComponent<PhotonView>().isMine)
            {
                // The owner shows the standby camera and starts the respawn timer before the
                // network destroy. Non-owners do nothing and wait for that destroy.
                if(gameObject.tag == "Player" )
                {
                    NetworkManager nm = GameObject.FindObjectOfType<NetworkManager> ();
                    nm.standbyCamera.SetActive (true);
                    nm.respawnTimer = 3.0f;
 
                }
                PhotonNetwork.Destroy(gameObject);
            }
        }
    }
}
