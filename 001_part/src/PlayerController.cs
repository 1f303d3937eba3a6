/*
 * On the owning client only, turns the two on-screen pads into input for a NetworkCharacter2. The
 * move pad gives a world-space direction capped at length 1, Jump sets a flag, and the turn pad
 * yaws this body and pitches the camera pivot. The camera's resulting pitch is stored as the aim
 * angle.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController : Photon.MonoBehaviour
{


	public NetworkCharacter2 netChar;
	public Joystick moveTouchPad;
	public Joystick rotateTouchPad;
	
	public Transform cameraPivot;
	public Vector2 rotationSpeed = new Vector2(100,25);
	private Transform thisTransform;
	private CharacterController character;

	public void Start()
	{
		netChar = GetComponent<NetworkCharacter2>();
		moveTouchPad = (Joystick)GameObject.Find("_Single Joystick").GetComponent("Joystick");
		rotateTouchPad = (Joystick)GameObject.Find("_Single TouchPad").GetComponent("Joystick"); 
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
	}
	
	public void Update()
	{
		if(photonView.isMine)
		{
		// The body's rotation puts the pad vector in world space, and a diagonal push of (1, 1),
		// length about 1.41, is normalized to 1.
		netChar.direction = transform.rotation * new Vector3( moveTouchPad.position.x, 0, moveTouchPad.position.y );
		if( netChar.direction.magnitude > 1 )
			netChar.direction = netChar.direction.normalized;
		
		if ((Input.GetButton("Jump")))
		netChar.isJumping = true;
		else
		netChar.isJumping = false;
		
		//Rotation
		Vector2 rotation = Vector2.zero;
		if( rotateTouchPad )
			rotation = rotateTouchPad.position;
		
		
			// Yaw, like the pitch below, is scaled by rotationSpeed and deltaTime.
			thisTransform.Rotate(0, rotation.x * rotationSpeed.x * Time.deltaTime, 0, Space.World);
		
		
		rotation.x *= rotationSpeed.x;
		rotation.y *= rotationSpeed.y;
		
		rotation *= Time.deltaTime;
		
		cameraPivot.Rotate( -rotation.y, 0, 0 );
		
		AdjustAimAngle();
		
	}
	}
	
	
	public void AdjustAimAngle()
	{
		Camera cam = GetComponentInChildren<Camera>();
		float up;
		// eulerAngles.x runs from 0 to 360, so an upward tilt reads like 350 and gives up = 10,
		// while a downward 30 gives -30.
		if(cam.transform.rotation.eulerAngles.x > 90.0f)
		up = 360.0f - cam.transform.rotation.eulerAngles.x;
		else
		up = 0.0f - cam.transform.rotation.eulerAngles.x;
		
		

		netChar.aimAngle = up;
	}
	
	}
