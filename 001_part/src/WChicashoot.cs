/*
 * Keeps a GUITexture button fitted to the screen every frame. Whenever a touch lands on it, it
 * shows the pressed texture and sends Checker upward from the WChica-tagged object.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class WChicashoot : MonoBehaviour
{

    int touchCount = 0;
    /// <summary>
    /// FireTexture is shown while a touch is on the button; FireNot is the idle image set at the
    /// start of each frame.
    /// </summary>
    public Texture2D FireTexture;
    public Texture2D FireNot;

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
        // Touches are checked in index order, and one hit is enough to leave FireTexture shown.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (GetComponent<GUITexture>().HitTest(touch.position))
            {
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                // Each hitting touch repeats the tag lookup and message, so Checker runs once per
                // finger on the button.
                GameObject.FindWithTag("WChica").SendMessageUpwards("Checker");
            }
        }
    }
}
