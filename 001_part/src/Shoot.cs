/*
 * Drives a fire button for the Player-tagged object. Every frame it rescales its GUITexture to the
 * screen and resets the idle texture, and for each touch on the button it swaps in FireTexture and
 * sends Checker upward.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class Shoot : MonoBehaviour
{

    int touchCount = 0;
    public Texture2D FireTexture;
    public Texture2D FireNot;

    /// <summary>
    /// These are divisors, not pixels: posx and posy divide half the screen width and height to
    /// give the inset's x and y, and wid and heig divide the full width and height to give its
    /// size.
    /// </summary>
    public float posx;
    public float posy;
    public float wid;
    public float heig;

    public virtual void Update()
    {
        float height = Screen.width / wid;
        Rect pixelInset = GetComponent<GUITexture>().pixelInset;
        pixelInset.width = height;
        GetComponent<GUITexture>().pixelInset = pixelInset;

        Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
        pixelInset2.height = Screen.height / heig;
        GetComponent<GUITexture>().pixelInset = pixelInset2;


        Rect pixelInset3 = GetComponent<GUITexture>().pixelInset;
        pixelInset3.x = Screen.width / 2 / posx;
        GetComponent<GUITexture>().pixelInset = pixelInset3;

        Rect pixelInset4 = GetComponent<GUITexture>().pixelInset;
        pixelInset4.y = Screen.height / 2 / posy;
        GetComponent<GUITexture>().pixelInset = pixelInset4;

        // Shown not pressed unless a touch this frame is on the button.
        GetComponent<GUITexture>().texture = FireNot;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (GetComponent<GUITexture>().HitTest(touch.position))
            {
                // Counts hits over all frames and is never reset here.
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                GameObject.FindWithTag("Player").SendMessageUpwards("Checker");
            }
        }
    }
}
