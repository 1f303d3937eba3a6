/*
 * Sizes and places a GUITexture jump button in proportion to the screen and raises the static
 * jumped flag while it is touched. Other code can read jumped without a reference to this
 * component. Each hit also starts Adjuster, which clears the flag half a second later.
 */
using System.Collections;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(GUITexture))]
[System.Serializable]
public class PlayerJump : MonoBehaviour
{
	[System.NonSerialized]
	public static int touchCount = 0;

	public Texture2D FireTexture;

	public Texture2D FireNot;

	public float posx;

	public float posy;

	public float wid;

	public float heig;

	public OfflineMovement playerm;

	[System.NonSerialized]
	public static bool jumped = false;

	public virtual void Update()
	{
		int i;
		Touch touch;
		// The layout math matches HelicopterShoot: a 1080-high screen with heig 8 gives a height
		// of 135 pixels.
		float icSize = (float)Screen.width / wid;
		Rect pi = GetComponent<GUITexture>().pixelInset;
		pi.width = icSize;
		GetComponent<GUITexture>().pixelInset = pi;
		float ich = (float)Screen.height / heig;
		Rect pih = GetComponent<GUITexture>().pixelInset;
		pih.height = ich;
		GetComponent<GUITexture>().pixelInset = pih;
		float pox = (float)Screen.width / 2f / posx;
		Rect pox2 = GetComponent<GUITexture>().pixelInset;
		pox2.x = pox;
		GetComponent<GUITexture>().pixelInset = pox2;
		float poy = (float)Screen.height / 2f / posy;
		Rect poy2 = GetComponent<GUITexture>().pixelInset;
		poy2.y = poy;
		GetComponent<GUITexture>().pixelInset = poy2;
		// The texture is set per touch, so the last touch decides it. With no touches it keeps its
		// previous texture.
		for (i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			if (GetComponent<GUITexture>().HitTest(touch.position))
			{
				GetComponent<GUITexture>().texture = FireTexture;
				jumped = true;
				// A coroutine starts on every hitting frame. An earlier one can clear jumped while
				// the button is still held, and the next frame then sets it again.
				StartCoroutine_Auto(Adjuster());
			}
			else
			{
				GetComponent<GUITexture>().texture = FireNot;
			}
		}
	}

	public virtual IEnumerator Adjuster()
	{
		yield return new WaitForSeconds(0.5f);
		jumped = false;
	}

	public virtual void Main()
	{
	}

	static PlayerJump()
	{
	}
}
