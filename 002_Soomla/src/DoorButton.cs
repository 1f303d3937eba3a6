/*
 * Toggles doors when DoorClicker sends Activate. Each button remembers in LastIndex whether its
 * next press closes or opens, plays the clip matching linkedoor's tag, and publishes door state
 * through static flags shared by every button.
 */
using UnityEngine;

public partial class DoorButton : MonoBehaviour {
	
	public GameObject linkedoor;
	
	/// <summary>
	/// Only the Untagged door writes the R pair, while PS, Door1 and Door2 all write the L pair, so
	/// whichever of those moved last decides it.
	/// </summary>
	public static bool LdoorisUp=true;
	public static bool RdoorisUp=true;
	public static bool LdoorisDown;
	public static bool RdoorisDown;
	/// <summary>
	/// Kept per button: 0 means the next press closes the door, 1 means it opens it.
	/// </summary>
	int LastIndex = 0;


	public void Activate() {

		// A button that slides a door toggles it open or closed; the others play their linkedoor.
		if (door != null) { opened = !opened; return; }

		// Presses are ignored while the door's Animation is still playing, so LastIndex and the
		// flags cannot flip mid-swing.
		if (linkedoor.tag == "Untagged" && !linkedoor.GetComponent<Animation>().isPlaying) {

			if (LastIndex == 0) {

				linkedoor.GetComponent<Animation>().Play("DoorClose");
				RdoorisDown = true;
				RdoorisUp = false;
				LastIndex = 1;

			}

			else {

				linkedoor.GetComponent<Animation>().Play("DoorOpen");
				RdoorisDown = false;
				RdoorisUp = true;
				LastIndex = 0;
				
			}
		}

		if (linkedoor.tag == "PS" && !linkedoor.GetComponent<Animation>().isPlaying) {

			if (LastIndex == 0) {

				linkedoor.GetComponent<Animation>().Play("DoorClosee");
				LdoorisDown = true;
				LdoorisUp = false;
				LastIndex = 1;
				
			} else {

				linkedoor.GetComponent<Animation>().Play("DoorOpenn");
				LdoorisDown = false;
				LdoorisUp = true;
				LastIndex = 0;

			}
		}

		if (linkedoor.tag == "Door1" && !linkedoor.GetComponent<Animation>().isPlaying) {
			
			if (LastIndex == 0) {
				
				linkedoor.GetComponent<Animation>().Play("DoorCloseeeee");
				LdoorisDown = true;
				LdoorisUp = false;
				LastIndex = 1;
				
			} else {
				
				linkedoor.GetComponent<Animation>().Play("DoorOpennnnn");
				LdoorisDown = false;
				LdoorisUp = true;
				LastIndex = 0;
				
			}
		}

		if (linkedoor.tag == "Door2" && !linkedoor.GetComponent<Animation>().isPlaying) {
			
			if (LastIndex == 0) {
				
				linkedoor.GetComponent<Animation>().Play("DoorCloseeee");
				LdoorisDown = true;
				LdoorisUp = false;
				LastIndex = 1;
				
			} else {
				
				linkedoor.GetComponent<Animation>().Play("DoorOpennnn");
				LdoorisDown = false;
				LdoorisUp = true;
				LastIndex = 0;
				
			}
		}
	}
}
