/*
 * Each frame sizes and places the required GUITexture relative to the screen, then quits the
 * application when a touch begins on it.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
public class HomeScript : MonoBehaviour {
	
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
			// pixelInset returns a Rect copy, so each edit is assigned back.
			Rect pixelInset = GetComponent<GUITexture>().pixelInset;
			pixelInset.width = w;
			GetComponent<GUITexture>().pixelInset = pixelInset;
		
			Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
			pixelInset2.height = Screen.height / heig;
			GetComponent<GUITexture>().pixelInset = pixelInset2;
			
			
			
			Rect pixelInset3 = GetComponent<GUITexture>().pixelInset;
			// Screen.width / 2 is integer division before dividing by posx: 1921 / 2 gives 960,
			// and posx 2 then gives 480.
			pixelInset3.x = Screen.width / 2 / posx;
			GetComponent<GUITexture>().pixelInset = pixelInset3;

		
			Rect pixelInset4 = GetComponent<GUITexture>().pixelInset;
			pixelInset4.y = Screen.height / 2 / posy;
			GetComponent<GUITexture>().pixelInset = pixelInset4;
			
			
		
			for (i = 0; i < Input.touchCount; ++i) 
			{	
					
				t = Input.GetTouch(i);
    			// Only a touch that begins inside the texture quits; other touches show AimNot.
    			if (t.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(t.position)) 
				{
    			    touchCount= touchCount+ 1;
    				GetComponent<GUITexture>().texture = AimTexture;
					Application.Quit();
   				}else GetComponent<GUITexture>().texture = AimNot;
				
				
			}
		}
	}
