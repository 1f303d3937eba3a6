/*
 * Sizes and places a fire button relative to the screen each frame and shows it pressed while
 * touched. For each touch on it, it calls Checker on the WBonnie-tagged object and its ancestors.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class WBonnieshoot : MonoBehaviour
{

    int touchCount = 0;
    public Texture2D FireTexture;
    public Texture2D FireNot;

    public float posx;
    public float posy;
    public float wid;
    public float heig;

    /// <summary>
    /// ExecuteInEditMode makes Update also run in the editor, so the layout is visible there
    /// without playing.
    /// </summary>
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
        // A width of 1280 with posx 2 puts the inset's x at 640 / 2 = 320 pixels.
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
                // One increment per touch on the button, kept across frames.
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                GameObject.FindWithTag("WBonnie").SendMessageUpwards("Checker");
            }
        }
    }
}
