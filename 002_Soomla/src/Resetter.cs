/*
 * Sends Bonnie, Chica or Foxy back to a fixed position once they stay inside this trigger for more
 * than 5 seconds. OnTriggerStay marks the character present and calls its Wait method on this
 * object each physics step. Update counts that character's timer down while it is present, and
 * leaving resets the timer to 5.
 */
using UnityEngine;
using System.Collections;


public class Resetter : MonoBehaviour {

	private bool bime;
	private bool cime;
	private bool  fime;
	/// <summary>
	/// Seconds left before a character inside is reset. Each timer stays negative until that
	/// character exits, so the reset repeats on every stay call.
	/// </summary>
	private float btriggerEnterTime = 5f;
	private float ctriggerEnterTime = 5f;
	private float ftriggerEnterTime = 5f;

	public GameObject foxy;

	void OnTriggerStay(Collider col) {

		if (col.tag == "Bonnie") {
			SendMessage ("BonnieWait");
			bime = true;
		}

		if (col.tag == "Chica") {
			SendMessage ("ChicaWait");
			cime = true;
		}

		if (col.tag == "Foxy") {
			SendMessage ("FoxyWait");
			fime = true;
		}

	}

	void OnTriggerExit(Collider col) {

		if (col.tag == "Foxy") {
			ftriggerEnterTime = 5f;
			fime = false;
		}

		if (col.tag == "Chica") {
			ctriggerEnterTime = 5f;
			cime = false;
		}

		if (col.tag == "Bonnie") {
			btriggerEnterTime = 5f;
			bime = false;
		}
	}

	void BonnieWait() {

		GameObject bonnie = GameObject.FindWithTag ("Bonnie");
		if (btriggerEnterTime < 0f ) {
			bonnie.transform.position = new Vector3 (43f, 11.3f, -12f);
			// Clearing asder stops BonnieTrigger from sending TurnOn again every frame.
			BonnieTrigger.asder = false;
			bonnie.GetComponent<Seeker>().SendMessageUpwards("TurnOff");
		}
	}

	void ChicaWait() {

		GameObject chica = GameObject.FindWithTag ("Chica");
		if (ctriggerEnterTime < 0f ) {
			chica.transform.position = new Vector3(40f, 12.73f, -1f);
			// ChicaY hides Chica for 15 seconds after moving her.
			StartCoroutine (ChicaY());
		}
	}

	void FoxyWait() {

		if (ftriggerEnterTime < 0f) {
			foxy.transform.position = new Vector3 (53.751f, 11.691f, -14.888f);
			foxy.GetComponent<Animator> ().enabled = false;
			foxy.GetComponent<CharacterController> ().enabled = false;
		}

	}

	IEnumerator ChicaY() {

		GameObject chica = GameObject.FindWithTag ("Chica");
		chica.SetActive (false);
		yield return new WaitForSeconds (15);
		chica.SetActive (true);

	}

	void Update () {

		if (bime) {
			btriggerEnterTime -= Time.deltaTime;
		}

		if (cime) {
			ctriggerEnterTime -= Time.deltaTime;
		}

		if (fime) {
			ftriggerEnterTime -= Time.deltaTime;
		}
	}

}
