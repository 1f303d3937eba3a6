/*
 * Holds left-end, center and right-end textures with their offsets, and a timer value starting at
 * 1 that setTime replaces as given, with no clamping.
 */
using UnityEngine;


[System.Serializable]
public class TimerGUI : TextureGUI
{

	public Texture textureLEnd;
	public Vector2 offsetLEnd;
	
	public Texture textureCenter;
	public Vector2 offsetCenter;
	
	public Texture textureREnd;
	public Vector2 offsetREnd;
	
	public float timerPerct;
	public float desiredWidth;
	
	public TimerGUI() {
		timerPerct = 1;
		desiredWidth = 403;
	}
	
	public virtual void  setTime (float newTime){
		timerPerct = newTime;
	}
}
