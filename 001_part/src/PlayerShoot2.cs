/*
 * Draws a fire button as a GUITexture, rescales and repositions it from the screen size every
 * frame, and sends "Fire" to the Player-tagged object for each touch on it.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent( typeof( GUITexture ) )]
[ExecuteInEditMode]
public class PlayerShoot2 : MonoBehaviour
{
	private int touchCount;

	public Texture2D FireTexture;

	public Texture2D FireNot;

	public float PositionDivisorX;

	public float posy;

	public float DesignWidth;

	public float heig;

	public PlayerShoot2()
	{
	}

	public virtual  void Update()
	{
		int i;
		Touch touch;
		// An int divided by a float: a 1280 px screen with DesignWidth 10 gives an inset 128 px
		// wide. A zero divisor gives an infinite size.
		float wscale = Screen.width / DesignWidth;
		Rect temp = GetComponent<GUITexture>().pixelInset;
		temp.width = wscale;
		GetComponent<GUITexture>().pixelInset = temp;
		float hscale = Screen.height / heig;
		temp = GetComponent<GUITexture>().pixelInset;
		temp.height = hscale;
		GetComponent<GUITexture>().pixelInset = temp;
		temp = GetComponent<GUITexture>().pixelInset;
		// Screen.width / 2 is integer division, so 1281 gives 640 before PositionDivisorX is
		// applied.
		temp.x = Screen.width / 2 / PositionDivisorX;
		GetComponent<GUITexture>().pixelInset = temp;
		temp = GetComponent<GUITexture>().pixelInset;
		temp.y = Screen.height / 2 / posy;
		GetComponent<GUITexture>().pixelInset = temp;
		// The idle texture is set first and replaced only on a hit, so FireTexture shows only in
		// frames with a touch on the button. Two touches on it send "Fire" twice.
		GetComponent<GUITexture>().texture = FireNot;
		for ( i = 0; i < Input.touchCount; i++ )
		{
			touch = Input.GetTouch( i );
			// FindWithTag must find a "Player", or this throws.
			if ( GetComponent<GUITexture>().HitTest( touch.position ) )
			{
				touchCount++;
				GetComponent<GUITexture>().texture = FireTexture;
				GameObject.FindWithTag("Player").SendMessage( "Fire" );
			}
		}
	}

	public virtual  void Main()
	{
	}
}
