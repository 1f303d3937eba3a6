/*
 * Keeps a touch button's size and position in step with the screen each frame and swaps its
 * texture while a finger is on it. For each such finger it calls Checker on the OMangle-tagged
 * object and its parents.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
// ReSharper disable once CheckNamespace
public class OMangleshoot : MonoBehaviour
{

    int touchCount = 0;
    public Texture2D FireTexture;
    public Texture2D FireNot;

    public float posx;
    public float posy;
    public float wid;
    public float heig;

    public virtual void Update()
    {
        float height = Screen.width / wid;
        // Rect is a struct, so each change is made on a copy and only takes effect when written
        // back to pixelInset.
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
                // An object tagged OMangle must exist, since FindWithTag returns null when none is
                // found.
                GameObject.FindWithTag("OMangle").SendMessageUpwards("Checker");
            }
        }
    }
}
