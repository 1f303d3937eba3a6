/*
 * Hides a set of lights and scene meshes and turns off a set of colliders while an object named
 * "Player" is inside this object's trigger, then turns the same components back on when it leaves.
 * Both handlers look up each object by name with GameObject.Find on every call and flip the
 * enabled flag of one component. Those flags are the only state involved. Enter and exit must stay
 * paired: exit restores exactly the list that enter cleared, so a name added to one handler needs
 * the matching line in the other.
 */
using UnityEngine;

[System.Serializable]
public class InOffice : MonoBehaviour
{
	public InOffice()
	{
	}

	public virtual  void OnTriggerEnter( Collider myTrigger )
	{
		// The check is on the entering object's name, not its tag, so a player object or child
		// collider with any other name leaves everything as it is.
		if ( myTrigger.gameObject.name == "Player" )
		{
			// GameObject.Find returns only active objects. A null result or a missing component
			// throws here and stops the remaining lines from running, so every listed object must
			// exist, be active and carry the named component type.
			GameObject.Find( "freddylight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "chicalight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "bunnylight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "Freddyfazbear" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "bearlight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "Building" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "HEAD" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "BODY" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "BOT" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front_001" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front_002" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "officefloor" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "nosefreddy" ).GetComponent<Renderer>().enabled = false;
			// Only components are disabled, never the GameObjects themselves. This keeps these
			// objects active and findable by name when OnTriggerExit runs. "front" and "front_001"
			// lose both their Renderer and their Collider.
			GameObject.Find( "front" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "front_001" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "officefloor" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top1" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top2" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top3" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top4" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top5" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top6" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top7" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top8" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top9" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "top10" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "roof" ).GetComponent<Collider>().enabled = false;
		}
	}

	public virtual  void OnTriggerExit( Collider myTrigger )
	{
		// Re-enables each component in the same order as OnTriggerEnter; an exit with no matching
		// enter just sets flags that are already true.
		if ( myTrigger.gameObject.name == "Player" )
		{
			GameObject.Find( "freddylight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "chicalight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "bunnylight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "Freddyfazbear" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "bearlight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "Building" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "HEAD" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "BODY" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "BOT" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front_001" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front_002" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "officefloor" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "nosefreddy" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "front_001" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "officefloor" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top1" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top2" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top3" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top4" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top5" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top6" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top7" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top8" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top9" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "top10" ).GetComponent<Collider>().enabled = true;
			GameObject.Find( "roof" ).GetComponent<Collider>().enabled = true;
		}
	}

	public virtual  void Main()
	{
	}
}
