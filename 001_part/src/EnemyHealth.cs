/*
 * Subtracts damage from health and destroys the object once health reaches zero or below.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	
	public int health = 100;
	public GameObject particle;
	
	public virtual void OnTriggerEnter ( Collider col ){
		if ( col.transform.tag == "Enemy" ){
		this.ApplyDamage(5);
		}
	}
	
	public virtual void ApplyDamage ( int damage  ){
		health -= damage;
	}
	
	/// <summary>
	/// Health is checked every frame, so 100 health ends after twenty hits of 5.
	/// </summary>
	public virtual void Update (){ 
		if ( health <= 0 ) Die();
	}
	
	public virtual void Die () {
		GameObject.FindWithTag ( "Weapon" ).SendMessageUpwards("Finished");
		Destroy( Instantiate ( particle, transform.position,transform.rotation ),2);
		Destroy (gameObject);
	}
}
