/*
 * Shows a fixed "Purchase Successful!" label in the given style, placed by screen fractions so
 * that it scales with resolution.
 */
using UnityEngine;

public class purchase : MonoBehaviour {

public GUIStyle style;






void OnGUI()
	{
		GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.2f), "Purchase Successful!",style);
	}


}
