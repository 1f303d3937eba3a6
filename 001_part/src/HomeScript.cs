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
			
			// Recomputed every frame to track screen size: width 800, wid 4 gives 200 px.
			float w = Screen.width / wid;
			Rect insetW = GetComponent<GUITexture>().pixelInset;
			insetW.width = w;
			GetComponent<GUITexture>().pixelInset = insetW;
		
			float h = Screen.height / heig;
			Rect insetH = GetComponent<GUITexture>().pixelInset;
			insetH.height = h;
			GetComponent<GUITexture>().pixelInset = insetH;
			
			
			
			// x is half the width over posx: 800/2/2 = 200 px.
			float x = Screen.width / 2 / posx;
			Rect insetX = GetComponent<GUITexture>().pixelInset;
			insetX.x = x;
			GetComponent<GUITexture>().pixelInset = insetX;

		
			float y = Screen.height / 2 / posy;
			Rect insetY = GetComponent<GUITexture>().pixelInset;
			insetY.y = y;
			GetComponent<GUITexture>().pixelInset = insetY;
			
			
		
			for (i = 0; i < Input.touchCount; ++i) 
			{	
					
				t = Input.GetTouch(i);
    			// Only a touch beginning on the button quits; others show AimNot.
    			if (t.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(t.position)) 
				{
    			    touchCount= touchCount+ 1;
    				GetComponent<GUITexture>().texture = AimTexture;
					Application.Quit();
   				}else GetComponent<GUITexture>().texture = AimNot;
				
				
			}
		}
	}
