/*
 * When a Player-tagged collider enters this trigger, removes this object and sets objective4 on
 * the Player's ObjectiveManager. It also clears the other four flags, so only that objective's
 * screen is shown.
 */
using UnityEngine;

[System.Serializable]
public class ObjectiveCollectible : MonoBehaviour {
    ObjectiveManager objManager;
    public virtual void Start() {
        		objManager = (ObjectiveManager)GameObject.Find("Player").GetComponent(typeof(ObjectiveManager));
    }
    public virtual void OnTriggerEnter(Collider Col) {
        if(Col.tag == "Player")
        {
            		// Destroy takes effect at the end of the frame, so the flag writes below still
            		// run.
            		Destroy(this.gameObject);
            		objManager.objective3 = false;
            		objManager.objective1 = false;
            		objManager.objective2 = false;
            		objManager.objective4 = true;
            		objManager.objective5 = false;
        }
    }
}
