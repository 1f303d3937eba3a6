using UnityEngine;

/// <summary>
/// The motor of the owned online character: PlayerController writes direction, isJumping and
/// aimAngle every frame; this moves the CharacterController by them, with gravity and the jump.
/// </summary>
[RequireComponent( typeof(CharacterController) )]
public class NetworkCharacter2 : Photon.MonoBehaviour
{
	public Vector3 direction = Vector3.zero;
	public bool isJumping = false;
	public float aimAngle = 0;

	public float speed = 5f;
	public float jumpSpeed = 8f;

	private float verticalVelocity = 0;
	private CharacterController cc;

	public void Start()
	{
		cc = GetComponent<CharacterController>();
	}

	public void Update()
	{
		// Only the owner's input moves the character.
		if( !photonView.isMine )
			return;

		Vector3 dist = direction * speed * Time.deltaTime;

		// A jump starts only from the ground; gravity pulls every frame, so the controller keeps
		// touching the ground while walking.
		if( cc.isGrounded )
			verticalVelocity = isJumping ? jumpSpeed : 0;
		verticalVelocity += Physics.gravity.y * Time.deltaTime;
		dist.y = verticalVelocity * Time.deltaTime;

		cc.Move( dist );
	}
}
