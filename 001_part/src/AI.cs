using UnityEngine;

/// <summary>
/// An animatronic's chase: while enabled it walks straight toward the object tagged Player at speed.
/// "TurnOn" and "TurnOff" switch it.
/// </summary>
public class AI : MonoBehaviour {

	public float speed = 3f;

	public virtual void Update () {
		GameObject player = GameObject.FindWithTag("Player");
		if (player == null) return;
		Vector3 target = player.transform.position;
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
