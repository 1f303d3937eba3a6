/*
 * Sizes and places a GUITexture fire button in proportion to the screen and, while it is touched,
 * asks the weapon to fire. ExecuteInEditMode makes the layout update in the editor too. Each frame
 * the button shows FireNot and switches to FireTexture if any touch hits it.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class HelicopterShoot : MonoBehaviour
{
	private int touchCount;

	public Texture2D FireTexture;

	public Texture2D FireNot;

	public float posx;

	public float posy;

	public float wid;

	public float heig;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		int i;
		Touch touch;
		// wid, heig, posx and posy are divisors of the screen size. With a 1920-wide screen, wid
		// 10 gives a 192-pixel width, and posx 4 gives x = 1920 / 2 / 4 = 240.
		float icSize = Screen.width / wid;
		// Rect is a value type, so each edited copy of pixelInset must be assigned back.
		Rect pi = GetComponent<GUITexture>().pixelInset;
		pi.width = icSize;
		GetComponent<GUITexture>().pixelInset = pi;
		float ich = Screen.height / heig;
		Rect pih = GetComponent<GUITexture>().pixelInset;
		pih.height = ich;
		GetComponent<GUITexture>().pixelInset = pih;
		float pox = Screen.width / 2f / posx;
		Rect pox2 = GetComponent<GUITexture>().pixelInset;
		pox2.x = pox;
		GetComponent<GUITexture>().pixelInset = pox2;
		float poy = Screen.height / 2f / posy;
		Rect poy2 = GetComponent<GUITexture>().pixelInset;
		poy2.y = poy;
		GetComponent<GUITexture>().pixelInset = poy2;
		GetComponent<GUITexture>().texture = FireNot;
		for (i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			if (GetComponent<GUITexture>().HitTest(touch.position))
			{
				touchCount++;
				GetComponent<GUITexture>().texture = FireTexture;
				// Sent once per hitting touch. Two touches on the button call Checker twice in a
				// frame, but its rate limit still allows one shot.
				GameObject.FindWithTag("Weapon").SendMessageUpwards("Checker");
			}
		}
	}

	public virtual void Main()
	{
	}
}
