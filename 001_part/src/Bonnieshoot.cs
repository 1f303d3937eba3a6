/*
 * Makes a screen-scaled touch button from a GUITexture. Every frame it resizes and repositions
 * itself from the screen size and resets to the idle texture. For each finger on it, it switches
 * to the pressed texture and sends "Checker" upward from the object tagged "Bonnie".
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
public class Bonnieshoot : MonoBehaviour {
	private int touchCount = 0; 
	public Texture2D FireTexture;
	public Texture2D FireNot;
	public float posx;
	public float posy;
	public float wid;
	public float heig;

	public void Update () {
		float resize = Screen.width / this.wid;
		Rect gwid = GetComponent<GUITexture>().pixelInset;
		gwid.width = resize;
		GetComponent<GUITexture>().pixelInset = gwid;
		var resizeY = Screen.height / this.heig;
		var gwidY = GetComponent<GUITexture>().pixelInset;
		gwidY.height = resizeY;
		GetComponent<GUITexture>().pixelInset = gwidY;
		// Screen.width / 2 is integer division done before the float divide: a width of 1281 with
		// posx 4 gives 640 / 4 = 160, and a posx of zero yields infinity.
		var resize2 = Screen.width / 2 / posx;
		var gwid2 = GetComponent<GUITexture>().pixelInset;
		gwid2.x = resize2;
		GetComponent<GUITexture>().pixelInset = gwid2;
		var resize3 = Screen.height / 2 / posy;
		var gwid3 = GetComponent<GUITexture>().pixelInset;
		gwid3.y = resize3;
		GetComponent<GUITexture>().pixelInset = gwid3;
		
		GetComponent<GUITexture>().texture = FireNot;
		for (var i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (GetComponent<GUITexture>().HitTest(touch.position) ) {
				touchCount++;
				GetComponent<GUITexture>().texture = FireTexture;
				GameObject.FindWithTag("Bonnie").SendMessageUpwards("Checker");
			}
		}
	}
}
