/*
 * Switches off two lights, several renderers and a row of colliders while an object named "Player"
 * is inside this object's trigger, and switches the same components back on when it leaves. Each
 * handler finds the objects by name with GameObject.Find on every call and changes only enabled
 * flags, so the toggled components are the only state. The two lists must match name for name and
 * component type for component type for the exit to undo the enter. The class name differs from
 * InOffice only in letter case, so C# treats the two as separate components.
 */
using UnityEngine;

[System.Serializable]
public class Inoffice : MonoBehaviour
{
	public Inoffice()
	{
	}

	public virtual  void OnTriggerEnter( Collider myTrigger )
	{
		if ( myTrigger.gameObject.name == "Player" )
		{
			// Any name that Find cannot resolve among active objects gives null and throws, and
			// the lines after it are skipped.
			GameObject.Find( "chicalight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "bunnylight" ).GetComponent<Light>().enabled = false;
			GameObject.Find( "Freddyfazbear" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front_001" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "front_002" ).GetComponent<Renderer>().enabled = false;
			GameObject.Find( "nosefreddy" ).GetComponent<Renderer>().enabled = false;
			// Here the collider goes off on "front_wall", while the renderer switched off above
			// belongs to "front"; "front_001" loses both.
			GameObject.Find( "front_wall" ).GetComponent<Collider>().enabled = false;
			GameObject.Find( "front_001" ).GetComponent<Collider>().enabled = false;
			// For officefloor, top1 to top10 and roof, only the Collider is touched; any renderers
			// on them are left as they are.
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
		// Restores exactly the components cleared on enter, in the same order.
		if ( myTrigger.gameObject.name == "Player" )
		{
			GameObject.Find( "chicalight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "bunnylight" ).GetComponent<Light>().enabled = true;
			GameObject.Find( "Freddyfazbear" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front_001" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front_002" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "nosefreddy" ).GetComponent<Renderer>().enabled = true;
			GameObject.Find( "front_wall" ).GetComponent<Collider>().enabled = true;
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
