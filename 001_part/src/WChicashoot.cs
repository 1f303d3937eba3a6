using UnityEngine;
using System;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode]
[Serializable]
// ReSharper disable once CheckNamespace
public class WChicashoot : MonoBehaviour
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
        // Rect is a struct: each copy of pixelInset must be assigned back. 1920 / wid 8 gives 240.
        float height = Screen.width / wid;
        Rect pixelInset = GetComponent<GUITexture>().pixelInset;
        float num1 = height;
        pixelInset.width = num1;
        Rect local1 = pixelInset;
        GetComponent<GUITexture>().pixelInset = local1;

        float num2 = Screen.height / heig;
        Rect pixelInset2 = GetComponent<GUITexture>().pixelInset;
        float num3 = num2;
        pixelInset2.height = num3;
        Rect local2 = pixelInset2;
        GetComponent<GUITexture>().pixelInset = local2;


        // The halving is integer division, so 1921 gives 960 before posx divides it. posx 0 gives
        // infinity.
        float num4 = Screen.width / 2 / posx;
        Rect pixelInset3 = GetComponent<GUITexture>().pixelInset;
        float num5 = num4;
        pixelInset3.x = num5;
        Rect local3 = pixelInset3;
        GetComponent<GUITexture>().pixelInset = local3;

        float num6 = Screen.height / 2 / posy;
        Rect pixelInset4 = GetComponent<GUITexture>().pixelInset;
        float num7 = num6;
        pixelInset4.y = num7;
        Rect local4 = pixelInset4;
        GetComponent<GUITexture>().pixelInset = local4;

        // Shown not pressed unless a touch this frame is on the button.
        GetComponent<GUITexture>().texture = FireNot;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (GetComponent<GUITexture>().HitTest(touch.position))
            {
                ++touchCount;
                GetComponent<GUITexture>().texture = FireTexture;
                // Sent once per hitting touch each frame. An active object tagged "WChica" must
                // exist.
                GameObject.FindWithTag("WChica").SendMessageUpwards("Checker");
            }
        }
    }
}
