using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An animatronic's chase: while enabled it walks toward the object tagged Player at speed,
/// along the path its Seeker gives where it has one. "TurnOn" and "TurnOff" switch it.
/// </summary>
public class AI : MonoBehaviour {

	public float speed = 3f;

	public virtual void Update () {
		GameObject player = GameObject.FindWithTag("Player");
		if (player == null) return;
		Vector3 target = player.transform.position;
		Seeker seeker = GetComponent<Seeker>();
		if (seeker != null) {
			List<Vector3> path = seeker.StartPath(transform.position, target);
			target = path[1];
		}
		transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
	}

	public void TurnOn () {
		enabled = true;
	}

	public void TurnOff () {
		enabled = false;
	}
}
