/*
 * Keeps the required GUITexture sized and positioned as fractions of the screen every frame, and
 * loads the Menu 3D scene when a touch begins on it.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
public class QuitScript : MonoBehaviour {
	
	private int touchCount;
	public Texture2D AimTexture;
	public Texture2D AimNot;
	
	public float posx;
	public float posy;
	public float wid;
	public float heig;
	
	public virtual void Update () {
		
		int i = 0;
		Touch t;
			
		float w = Screen.width / wid;
		// Rect is a struct, so the copied inset must be written back after each change.
		Rect pixelInset = GetComponent<GUITexture>().pixelInset;
		pixelInset.width = w;
		GetComponent<GUITexture>().pixelInset = pixelInset;
			
		Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
		// heig divides the screen height: 1080 with heig 4 gives 270.
		pixelInset2.height = Screen.height / heig;
		GetComponent<GUITexture>().pixelInset = pixelInset2;
			
			
			
		Rect pixelInset3 = GetComponent<GUITexture>().pixelInset;
		pixelInset3.x = Screen.width / 2 / posx;
		GetComponent<GUITexture>().pixelInset = pixelInset3;
	
		
		Rect pixelInset4 = GetComponent<GUITexture>().pixelInset;
		pixelInset4.y = Screen.height / 2 / posy;
		GetComponent<GUITexture>().pixelInset = pixelInset4;
			
		
			
		
		for (i = 0; i < Input.touchCount; ++i) 
		{	
				
			t = Input.GetTouch(i);
    		// Any touch that does not begin inside the texture resets it to AimNot.
    		if (t.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(t.position)) 
			{
    			touchCount= touchCount+ 1;
   				GetComponent<GUITexture>().texture = AimTexture;

				Application.LoadLevel("Menu 3D");
   			}else GetComponent<GUITexture>().texture = AimNot;
			
			
		}
	}
}
