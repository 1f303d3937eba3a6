using UnityEngine;

[System.Serializable]
public class ScreenFade : MonoBehaviour
{
public float fadeSpeed = 1.5f;
private bool sceneStarting = true;
public GUITexture guiTexture;       

public void Awake()
{
	// Stretches the texture over the screen size read at wake time.
	GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width,Screen.height);  
}

 


public void Update()
{
	if (sceneStarting)
		StartScene();
}


/// <summary>
/// Each frame covers only a fraction of the remaining gap, 1.5 / 60 = 0.025 at 60 fps, so alpha
/// nears zero without reaching it.
/// </summary>
public void FadeToClear ()
{
	// Lerp the colour of the GUITexture between itself and transparent.
	GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
}


public void FadeToBlack ()
{
	// Lerp the colour of the GUITexture between itself and black.
	GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.black, fadeSpeed * Time.deltaTime);
}


public void StartScene ()
{
	// Fade the texture to clear.
	FadeToClear();
	
	// If the texture is almost clear...
	if(GetComponent<GUITexture>().color.a <= 0.05f)
	{
		// ... set the colour to clear and disable the GUITexture.
		GetComponent<GUITexture>().color = Color.clear;
		// Turning the texture off stops it drawing once the fade is done.
		GetComponent<GUITexture>().enabled = false;
		
		// The scene is no longer starting.
		sceneStarting = false;
	}
}


}
