/*
 * onGUI draws an image button near the bottom-right corner using gf and, when it is clicked, sends
 * SpawnGF up the hierarchy from the NetworkManager's game object.
 */
using UnityEngine;


public class GFPay : MonoBehaviour {
	private NetworkManager nm;
	private Texture gf;
	// Use this for initialization
	void Start () {
	
	}
	
	void onGUI()
	{
		if(GUI.Button(new Rect(Screen.width * .9f, Screen.height * .9f, Screen.width * .25f, Screen.height / 5f),gf, (string.Empty)))
		{
			nm.gameObject.SendMessageUpwards("SpawnGF");
		}
	}
}
