/*
 * Lets an attacker hit the player on trigger contact, at most once per cooldown. Update counts
 * attackTime down, and the trigger callbacks switch the Animator between attacking and walking and
 * send RecieveDamage up the player's hierarchy.
 */
using UnityEngine;

public class Attack : MonoBehaviour {

	public Texture redWindow;
	public AudioClip pain;
	private float hitEffectTime;

	public Animator anim;

	Transform myTransform;

	public float attackRepeatTime = 1.5F;
	float attackTime;

	void Update () {

		
		if (attackTime > 0F) {
			attackTime -= Time.deltaTime;

		}
	}

	void OnTriggerEnter (Collider other) {
		
		if (other.tag == "Player" && attackTime <= 0F) {
			anim.SetBool("isAttacking", true);
			anim.SetBool("isWalking", false);
			anim.speed = 1.5F;
			other.SendMessageUpwards("RecieveDamage");
			attackTime += 2F;
		}
	}

	void OnTriggerStay (Collider other) {
		if (other.tag == "Player" && attackTime < 0F) {
			anim.SetBool("isAttacking", true);
			anim.SetBool("isWalking", false);
			other.SendMessageUpwards("RecieveDamage");
			// Each hit adds 2 s to the cooldown rather than setting it, so any overshoot carries
			// over: with attackTime at -0.01, the next hit leaves 1.99.
			attackTime += 2F;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.transform.tag == "Player") {
			anim.SetBool("isAttacking", false);
			anim.SetBool("isWalking", true);
			anim.speed = 1F;
		}
	}

	void OnGUI() {
		
		// The red full-screen texture is drawn only while hitEffectTime is above zero.
		hitEffectTime -= Time.deltaTime;
		if (hitEffectTime > 0){
			
			GUI.DrawTexture(new Rect(0, 0,Screen.width,Screen.height), redWindow);
		}
	}
}
