/*
 * Disables both controller objects, draws deadtexture over the whole screen on every GUI pass, and
 * after 3 seconds loads the "Menu 3D" scene.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FNAF2AfterDeath : MonoBehaviour
{
	public GameObject controller;

	public GameObject controller2;

	public Texture deadtexture;

	public virtual IEnumerator Start()
	{
		controller.active = false;
		controller2.active = false;
		yield return new WaitForSeconds(3f);
		End();
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), deadtexture);
	}

	public virtual void End()
	{
		Application.LoadLevel("Menu 3D");
	}

	public virtual void Main()
	{
	}
}
