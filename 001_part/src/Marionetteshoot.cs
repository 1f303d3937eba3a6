/*
 * Each frame sizes and places an on-screen fire button from the screen size and four inspector
 * divisors. For every touch that lands on it, it shows the pressed texture and sends Checker
 * upward from the object tagged Marionette.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class Marionetteshoot : MonoBehaviour
{

    int touchCount = 0;
    public Texture2D FireTexture;
    public Texture2D FireNot;

    [NonSerialized]
    public static float marionettespeed = 0.7f;

    public float posx;
    public float posy;
    public float wid;
    public float heig;

    public virtual void Update()
    {
        // Screen.width is an int divided by a float, so a width of 1920 and wid 8 give 240 pixels
        // for the inset width.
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
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                GameObject.FindWithTag("Marionette").SendMessageUpwards("Checker");
            }
        }
    }
}
