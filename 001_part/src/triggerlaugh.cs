using UnityEngine;

[System.Serializable]
public class triggerlaugh : MonoBehaviour
{
	public AudioClip laugh;

	public triggerlaugh()
	{
	}

	public virtual  void OnTriggerEnter()
	{
		if ( gameObject.tag == "Player" )
		{
			new WaitForSeconds(( float )2);
		}
		// Needs an AudioSource on this object.
		GetComponent<AudioSource>().PlayOneShot(laugh);
	}

	public virtual  void OnTriggerExit()
	{
		new WaitForSeconds(( float )3);
		// Destroy(this) removes only this component, so later entries play nothing.
		Destroy(this);
	}

	public virtual  void Main()
	{
	}
}
