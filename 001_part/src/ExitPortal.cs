/*
 * Main loads MobileDemoJoystick while the left mouse button is down.
 */
using UnityEngine;

public class ExitPortal : MonoBehaviour {

	public virtual void Update (){
	}

	public virtual void Main (){
		if (Input.GetMouseButton (0)) {
			Application.LoadLevel ("MobileDemoJoystick");
		}
	}
}
