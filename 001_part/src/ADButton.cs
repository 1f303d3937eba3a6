/*
 * Clicking this object's collider sends the ADFix message up the assigned object's parent chain.
 */
using UnityEngine;

[System.Serializable]
public class ADButton : MonoBehaviour
{
	public GameObject Functionality;

	public ADButton()
	{
	}
	
	public virtual void OnMouseDown()
	{
		this.Functionality.SendMessageUpwards("ADFix");
	}
}
