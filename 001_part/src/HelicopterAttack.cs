/*
 * Fires projectiles from the weapon with a rate limit and recoil. Checker is the entry point:
 * HelicopterShoot sends it to the object tagged "Weapon" on each frame a touch hits the fire
 * button. Each call fires at most once, only when Time.time has passed nextFireTime, and then
 * pushes nextFireTime fireRate seconds ahead. Fire spawns the bullet and plays the sound, and
 * KickBack then jolts the aim transform.
 */
using UnityEngine;

[System.Serializable]
public class HelicopterAttack : MonoBehaviour
{
	public Transform kickGO;

	public float kickUpside = 0.2f;

	public float kickSideways = 0.2f;

	public Rigidbody bullet;

	public AudioClip soundFire;

	public Transform shootSpot;

	public int damage = 50;

	public RaycastHit hit;

	public float fireRate = 0.01f;

	private float nextFireTime;

	public virtual void Checker()
	{
		if (!(Time.time - fireRate <= nextFireTime))
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		if (!(Time.time <= nextFireTime))
		{
			Fire();
			nextFireTime = Time.time + fireRate;
			KickBack();
		}
	}

	public virtual void Fire()
	{
		Vector3 direction = gameObject.transform.TransformDirection(new Vector3(0f, 0f, 2f));
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 position = transform.position;
		Vector3 point = hitInfo.point;
		Quaternion quat = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
		// The bullet spawns at shootSpot with no rotation and is pushed along shootSpot's forward
		// axis, not this object's.
		Rigidbody missile = (Rigidbody)Object.Instantiate(bullet, shootSpot.position, Quaternion.identity);
		missile.AddForce(shootSpot.forward * 8000f);
		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().clip = soundFire;
			GetComponent<AudioSource>().Play();
		}
	}

	public virtual void KickBack()
	{
		kickGO.localRotation = Quaternion.Euler(kickGO.localRotation.eulerAngles - new Vector3(kickUpside, Random.Range(0f - kickSideways, kickSideways), 0f));
	}

	public virtual void Main()
	{
	}
}
