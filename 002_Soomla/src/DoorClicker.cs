/*
 * On a left click, raycasts from the main camera through the cursor and sends Activate to
 * Door-tagged hits or LActivate to Light-tagged hits, up the hit object's hierarchy.
 */
using UnityEngine;

public class DoorClicker : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
		
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit)) {
				
				if (hit.collider.tag == "Door") {
					hit.transform.SendMessageUpwards("Activate");
				}

				if (hit.collider.tag == "Light") {
					hit.transform.SendMessageUpwards("LActivate");
				}

			}
		}
	}
}
