/*
 * Turns the chosen anchor into a pixel offset in GUI coordinates, where y grows downward from the
 * top. The offset only changes when update is called, so it follows a resize only if update runs
 * again.
 */
using UnityEngine;


[System.Serializable]
public class TextureAnchor  {
	
	[System.Serializable]
	 public  enum Point {
		 TopLeft,
		 TopRight,
		 BottomLeft,
		 BottomRight,
		 Center,
	}
	public Point anchorPoint;
	
	public Vector2 offset;
	
	public TextureAnchor() {
		anchorPoint = Point.TopLeft;
	}
	
	public virtual void  update (){
		if( anchorPoint == Point. TopLeft ){
			offset = new Vector2 (0, 0);
		} else if( anchorPoint == Point. TopRight ){
			offset = new Vector2 ( Screen.width, 0);
		} else if( anchorPoint == Point. BottomLeft ){
			offset = new Vector2 ( 0, Screen.height);
		} else if( anchorPoint == Point. BottomRight ){
			offset = new Vector2 ( Screen.width, Screen.height);
		} else if( anchorPoint == Point. Center ){
			// Screen sizes are ints, so the division truncates: a 1025-wide screen gives x 512.
			offset = new Vector2 ( Screen.width/2, Screen.height/2);
		}
	}
}
