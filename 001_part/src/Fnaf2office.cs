/*
 * Swaps office scenery while something is inside this trigger. Entering hides flight, AllTables,
 * Decor and TableSet and shows orangelight, and leaving reverses every one of these.
 */
using UnityEngine;

[System.Serializable]
public class Fnaf2office : MonoBehaviour
{
	public GameObject flight;
	public GameObject AllTables;
	public GameObject orangelight;
	public GameObject Decor;
	public GameObject TableSet;
	
	public Fnaf2office()
	{
	}
	
	public virtual void  Start()
	{
	}
	
	/// <summary>
	/// Neither handler checks which collider touched the trigger, so any trigger contact switches
	/// the scenery.
	/// </summary>
	public virtual void  OnTriggerExit()
	{
		this.flight.active = true;
		this.AllTables.active = true;
		this.orangelight.active = false;
		this.Decor.active = true;
		this.TableSet.active = true;
	}
	
	public virtual void  OnTriggerEnter()
	{
		this.flight.active = false;
		this.AllTables.active = false;
		this.orangelight.active = true;
		this.Decor.active = false;
		this.TableSet.active = false;
	}
}
