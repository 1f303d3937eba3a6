/*
 * Plays the laugh clip once when a collider enters this object's trigger, waiting two seconds
 * first only if this object itself is tagged "Player".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class triggerlaugh : MonoBehaviour
{
	public AudioClip laugh;

	public triggerlaugh()
	{
	}

	public virtual  IEnumerator OnTriggerEnter()
	{
		if ( gameObject.tag == "Player" )
		{
			yield return new WaitForSeconds(2);
		}
		GetComponent<AudioSource>().PlayOneShot(laugh);
	}

	public virtual  IEnumerator OnTriggerExit()
	{
		yield return new WaitForSeconds(3);
		// Three seconds after the exit, removes only this component, not its GameObject.
		Destroy(this);
	}

	public virtual  void Main()
	{
	}
}
