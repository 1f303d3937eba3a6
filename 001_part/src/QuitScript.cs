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
			
		// Recomputed every frame to track screen size: width 800, wid 4 gives 200 px wide.
		float w = Screen.width / wid;
		Rect x = GetComponent<GUITexture>().pixelInset;
		x.width = w;
		GetComponent<GUITexture>().pixelInset = x;
			
		float r = Screen.height / heig;
		Rect h = GetComponent<GUITexture>().pixelInset;
		h.height = r;
		GetComponent<GUITexture>().pixelInset = h;
			
			
			
		float gf = Screen.width / 2 / posx;
		Rect y = GetComponent<GUITexture>().pixelInset;
		y.x = gf;
		GetComponent<GUITexture>().pixelInset = y;
	
		
		// y is half the height over posy: 600/2/3 = 100 px.
		float @if = Screen.height / 2 / posy;
		Rect z = GetComponent<GUITexture>().pixelInset;
		z.y = @if;
		GetComponent<GUITexture>().pixelInset = z;
			
		
			
		
		for (i = 0; i < Input.touchCount; ++i) 
		{	
				
			t = Input.GetTouch(i);
    		// Only a touch beginning on the button loads Menu 3D; others show AimNot.
    		if (t.phase == TouchPhase.Began && GetComponent<GUITexture>().HitTest(t.position)) 
			{
    			touchCount= touchCount+ 1;
   				GetComponent<GUITexture>().texture = AimTexture;

				Application.LoadLevel("Menu 3D");
   			}else GetComponent<GUITexture>().texture = AimNot;
			
			
		}
	}
}
