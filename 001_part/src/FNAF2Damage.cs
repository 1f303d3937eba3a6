/*
 * When a Player-tagged collider enters the trigger, damage is taken from the FNAF2Health
 * component's health, a pain clip plays and redWindow flashes for about a second; at zero health,
 * AfterDeath is shown.
 */
using UnityEngine;
[System.Serializable]
public class FNAF2Damage : MonoBehaviour {
	public int damage = 10;
	public float damageTimer;
	public FNAF2Health healthScript;
	public AudioClip deathSound;
	public AudioClip pain;
	public Texture redWindow;
	public GameObject AfterDeath;
	private float hitEffectTime;
	public virtual void Start () {
	}
	public virtual void Update () {
		if (healthScript.healthPoints <= 0) {
			AfterDeath.active = true;
			GetComponent<AudioSource>().PlayOneShot(deathSound);
			// Removing this component stops Update, so the death sound plays once.
			Destroy(this);
		}
	}
	public virtual void OnTriggerEnter ( Collider other  ){
		if ((other).tag== "Player" ) {
			hitEffectTime = 1;
			healthScript.healthPoints -= damage;
			GetComponent<AudioSource>().PlayOneShot(pain);
		}
	}
	public virtual void OnGUI () {
		if (Event.current.type == EventType.Repaint) hitEffectTime -= Time.deltaTime;
		if (hitEffectTime <= 0) {
			return;
		}
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), redWindow);
	}
}
