/*
 * Starts Bonnie's chase once the player enters this trigger. Update polls the static asder flag,
 * which Resetter clears, and sends TurnOn to Bonnie's Seeker and toggles walking.
 */
using UnityEngine;

public class BonnieTrigger : MonoBehaviour {

	public static bool asder = false;

	void OnTriggerEnter(Collider other) {

		if (other.tag == "Player") {
			asder = true;		}
	}

	// Update is called once per frame
	void Update () {
	

		GameObject bonnie = GameObject.FindWithTag ("Bonnie");
		Animator Anim = bonnie.GetComponent<Animator>();

		if (asder) {
			bonnie.GetComponent<Seeker>().SendMessageUpwards("TurnOn");
			Anim.SetBool("isWalking", true);
		}

		if (!asder) {
			Anim.SetBool("isWalking", false);
		}
	
	}
}
