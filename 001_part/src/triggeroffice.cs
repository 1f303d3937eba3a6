/*
 * Hides parts of the scene while the object named Player is inside this trigger and restores them
 * when it leaves. Entering turns off four lights, twelve renderers and sixteen colliders found by
 * name; exiting turns the same set back on, so both lists must stay in step. Each line searches
 * the scene anew with GameObject.Find, which only returns active objects.
 */
using UnityEngine;

public class triggeroffice : MonoBehaviour
{
    void  OnTriggerEnter ( Collider myTrigger  ){
        // Matches by object name, not tag, so only a collider on an object named exactly Player
        // triggers the hiding.
        if (myTrigger.gameObject.name == "Player"){
            // If any named object is inactive or lacks the component, the access throws and the
            // remaining lines in this block do not run, leaving the scene partly hidden.
            GameObject.Find("freddylight").GetComponent<Light>().enabled = false;
            GameObject.Find("chicalight").GetComponent<Light>().enabled = false;
            GameObject.Find("bunnylight").GetComponent<Light>().enabled = false;
            GameObject.Find("Freddyfazbear").GetComponent<Renderer>().enabled = false;
            GameObject.Find("bearlight").GetComponent<Light>().enabled = false;

            // Disabling a Renderer only hides the object; its colliders stay active unless they
            // are switched off below.
            GameObject.Find("Building").GetComponent<Renderer>().enabled = false;
            GameObject.Find("doorplayground").GetComponent<Renderer>().enabled = false;
            GameObject.Find("HEAD").GetComponent<Renderer>().enabled = false;
            GameObject.Find("BODY").GetComponent<Renderer>().enabled = false;
            GameObject.Find("BOT").GetComponent<Renderer>().enabled = false;
            GameObject.Find("front").GetComponent<Renderer>().enabled = false;

            GameObject.Find("front_001").GetComponent<Renderer>().enabled = false;

            GameObject.Find("front_002").GetComponent<Renderer>().enabled = false;
            GameObject.Find("officefloor").GetComponent<Renderer>().enabled = false;
            GameObject.Find("redtv").GetComponent<Renderer>().enabled = false;
            GameObject.Find("nosefreddy").GetComponent<Renderer>().enabled = false;
            
            // front, front_001 and officefloor lose both renderer and collider; the top1 to top10
            // and roof colliders are turned off without touching their rendering.
            GameObject.Find("front").GetComponent<Collider>().enabled = false;

            GameObject.Find("front_001").GetComponent<Collider>().enabled = false;
            GameObject.Find("officefloor").GetComponent<Collider>().enabled = false;
            GameObject.Find("top1").GetComponent<Collider>().enabled = false;
            GameObject.Find("top2").GetComponent<Collider>().enabled = false;
            GameObject.Find("top3").GetComponent<Collider>().enabled = false;
            GameObject.Find("top4").GetComponent<Collider>().enabled = false;
            GameObject.Find("top5").GetComponent<Collider>().enabled = false;
            GameObject.Find("top6").GetComponent<Collider>().enabled = false;
            GameObject.Find("top7").GetComponent<Collider>().enabled = false;
            GameObject.Find("top8").GetComponent<Collider>().enabled = false;
            GameObject.Find("top9").GetComponent<Collider>().enabled = false;
            GameObject.Find("top10").GetComponent<Collider>().enabled = false;
            GameObject.Find("roof").GetComponent<Collider>().enabled = false;


            // Only the colliders of chica 1 and bonny 1 are disabled here; their renderers are
            // left as they are.
            GameObject.Find("chica 1").GetComponent<Collider>().enabled = false;
            GameObject.Find("bonny 1").GetComponent<Collider>().enabled = false;
            
        }//END OF IF "PLAYER COLLIDER" 


    }


    void  OnTriggerExit ( Collider myTrigger  ){
        // Exit must re-enable exactly the objects that entry disabled; adding a name to one list
        // without the other leaves that object stuck off or never hidden.
        if (myTrigger.gameObject.name == "Player"){
            // Re-enabling is unconditional, so components switched off elsewhere before the player
            // left are also turned back on.
            GameObject.Find("freddylight").GetComponent<Light>().enabled = true;
            GameObject.Find("chicalight").GetComponent<Light>().enabled = true;
            GameObject.Find("bunnylight").GetComponent<Light>().enabled = true;
            GameObject.Find("Freddyfazbear").GetComponent<Renderer>().enabled = true;
            GameObject.Find("bearlight").GetComponent<Light>().enabled = true;
            GameObject.Find("Building").GetComponent<Renderer>().enabled = true;
            GameObject.Find("doorplayground").GetComponent<Renderer>().enabled = true;
            GameObject.Find("HEAD").GetComponent<Renderer>().enabled = true;
            GameObject.Find("BODY").GetComponent<Renderer>().enabled = true;
            GameObject.Find("BOT").GetComponent<Renderer>().enabled = true;
            GameObject.Find("front").GetComponent<Renderer>().enabled = true;
            GameObject.Find("front_001").GetComponent<Renderer>().enabled = true;
            GameObject.Find("front_002").GetComponent<Renderer>().enabled = true;
            GameObject.Find("officefloor").GetComponent<Renderer>().enabled = true;
            GameObject.Find("redtv").GetComponent<Renderer>().enabled = true;
            GameObject.Find("nosefreddy").GetComponent<Renderer>().enabled = true;
            
            // If a renderer line above throws, these colliders stay disabled.
            GameObject.Find("front").GetComponent<Collider>().enabled = true;
            GameObject.Find("front_001").GetComponent<Collider>().enabled = true;
            GameObject.Find("officefloor").GetComponent<Collider>().enabled = true;
            GameObject.Find("top1").GetComponent<Collider>().enabled = true;
            GameObject.Find("top2").GetComponent<Collider>().enabled = true;
            GameObject.Find("top3").GetComponent<Collider>().enabled = true;
            GameObject.Find("top4").GetComponent<Collider>().enabled = true;
            GameObject.Find("top5").GetComponent<Collider>().enabled = true;
            GameObject.Find("top6").GetComponent<Collider>().enabled = true;
            GameObject.Find("top7").GetComponent<Collider>().enabled = true;
            GameObject.Find("top8").GetComponent<Collider>().enabled = true;
            GameObject.Find("top9").GetComponent<Collider>().enabled = true;
            GameObject.Find("top10").GetComponent<Collider>().enabled = true;
            GameObject.Find("roof").GetComponent<Collider>().enabled = true;
            // These are the same two character colliders as on entry; the renderers of these
            // objects are never changed.
            GameObject.Find("chica 1").GetComponent<Collider>().enabled = true;
            GameObject.Find("bonny 1").GetComponent<Collider>().enabled = true;
        }//END OF IF "PLAYER COLLIDER" 


            
    }
}
