/*
 * Turns the assigned trigger object on as soon as this component starts.
 */
using UnityEngine;

[System.Serializable]
public class ActWitherBonnie : MonoBehaviour
{
	public GameObject wbtrigger;
	
	public ActWitherBonnie()
	{
	}
	
	public virtual void  Start()
	{
		this.wbtrigger.active = true;
	}
}
