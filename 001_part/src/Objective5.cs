/*
 * When a Player-tagged collider enters this trigger, removes this object and sets objective5 on
 * the Player's ObjectiveManager, clearing the other four flags. It also activates AudioD.
 */
using UnityEngine;

[System.Serializable]
public class Objective5 : MonoBehaviour {
    ObjectiveManager objManager;
    public GameObject AudioD;
    public virtual void Start() {
        		objManager = (ObjectiveManager)GameObject.Find("Player").GetComponent(typeof(ObjectiveManager));
    }
    public virtual void OnTriggerEnter(Collider Col) {
        if(Col.tag == "Player")
        {
            		// Destroy takes effect at the end of the frame, so the flag writes and the
            		// activation below still run.
            		Destroy(this.gameObject);
            		objManager.objective5 = true;
    		objManager.objective1 = false;
            		objManager.objective2 = false;
            		objManager.objective4 = false;	
            	objManager.objective3 = false;
            		AudioD.active = true;
        }
    }
}
