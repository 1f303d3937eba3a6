/*
 * At start, resizes HudTexture's pixel inset to a square whose sides are one tenth of the screen
 * width.
 */
using UnityEngine;

[System.Serializable]
public class HudTextureScaler : MonoBehaviour {
    public GUITexture HudTexture;
    public virtual void Start() {
        			Rect inset = HudTexture.pixelInset;
				inset.width = 0.1f*Screen.width;
				HudTexture.pixelInset = inset;
				inset = HudTexture.pixelInset;
				// Height also uses Screen.width, so the inset stays square: a 1920-wide screen
				// gives 192 by 192.
				inset.height = 0.1f*Screen.width;
				HudTexture.pixelInset = inset;
    }
}
