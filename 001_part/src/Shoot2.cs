/*
 * Fits a GUITexture button to the screen each frame. For every touch that lands on it, it shows
 * FireTexture and calls Checker on the object tagged Player2 and its ancestors.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class Shoot2 : MonoBehaviour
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
        Rect pixelInset = GetComponent<GUITexture>().pixelInset;
        pixelInset.width = height;
        GetComponent<GUITexture>().pixelInset = pixelInset;

        Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
        // The height comes straight from the screen: a height of 1080 with heig 5 gives 216
        // pixels.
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
        // Each finger is tested on its own, so two fingers on the button in one frame send Checker
        // twice.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (GetComponent<GUITexture>().HitTest(touch.position))
            {
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                // SendMessageUpwards also reaches Checker methods on the tagged object's parents.
                GameObject.FindWithTag("Player2").SendMessageUpwards("Checker");
            }
        }
    }
}
