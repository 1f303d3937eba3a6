/*
 * Moves and turns the owning client's character from the on-screen pads, or from device tilt when
 * there is no turn pad; other clients disable it in Start. Speeds and rotationSpeed are static, so
 * every instance in this client shares them and the power-up components change them at run time.
 * Each frame builds the move, calls Move once, and then turns only if the controller reports it is
 * grounded.
 */
using UnityEngine;
using System;


[System.Serializable]
[RequireComponent( typeof(CharacterController) )]
public class PlayerController2 : Photon.MonoBehaviour
{
	public Joystick moveTouchPad;
	public Joystick rotateTouchPad;
	
	public static float forwardSpeed = 5;
	public static float backwardSpeed = 5;
	public static float sidestepSpeed = 5;
	
	public Transform cameraPivot;
	public Transform weaponPivot;
	public static Vector2 rotationSpeed = new Vector2(100,75);
	
	public float jumpSpeed = 8.0f;
	public float inAirMultiplier = 0.25f;
	
	public float tiltPositiveYAxis = 0.6f;
	public float tiltNegativeYAxis = 0.4f;
	public float tiltXAxisMinimum = 0.1f;
	
	
	private Transform thisTransform;
	private CharacterController character;
	
	private Vector3 velocity;
	
	public void Start()
 	{
 		if( !photonView.isMine ){
 			enabled = false;
 		}
	moveTouchPad = (Joystick)GameObject.Find("_Single Joystick").GetComponent("Joystick");
	rotateTouchPad = (Joystick)GameObject.Find("_Single TouchPad").GetComponent("Joystick");
		
	thisTransform = GetComponent<Transform>();
	character = GetComponent<CharacterController>();
	}
	
	public void Update()
	{
		//Movement
		Vector3 direction = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0,moveTouchPad.position.y));
		direction.y = 0;
		direction.Normalize();
		
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x),Mathf.Abs(moveTouchPad.position.y));
		// The larger pad axis picks the speed: a pad at (0.3, -0.8) uses backwardSpeed times 0.8,
		// which is 4 at the default 5.
		if( absJoyPos.y > absJoyPos.x ){
			if( moveTouchPad.position.y > 0 )
				direction *= forwardSpeed * absJoyPos.y;
			else
				direction *= backwardSpeed * absJoyPos.y;
			
		} else {
			direction *= sidestepSpeed * absJoyPos.x;
		}
		
		if( !character.isGrounded ){
			velocity.y += Physics.gravity.y * Time.deltaTime;
			// In the air the horizontal part is cut to a quarter, so a speed of 5 becomes 1.25,
			// while fall speed builds up in velocity.
			direction.x *= inAirMultiplier;
			direction.z *= inAirMultiplier;
		}
		
		direction += velocity;
		// Full gravity is added every frame as a constant downward speed on top of the built-up
		// fall speed, so even a grounded character is pressed into the floor.
		direction += Physics.gravity;
		direction *= Time.deltaTime;
		
		character.Move( direction );
		
		
		if( character.isGrounded ){
			
			//Prevent floating
			velocity = Vector3.zero;
			
			
			Vector2 rotation = Vector2.zero;
			
			if( rotateTouchPad )
				rotation = rotateTouchPad.position;
			else {
				Vector3 tilt = Input.acceleration;
				float xCoefficient = Mathf.Abs(tilt.x);
				
				// Tilt is remapped past its dead zone: |x| = 0.8 gives (0.8 - 0.6) / 0.4 = 0.5 for
				// pitch, and y = 0.55 gives -(0.45 / 0.9) = -0.5 for yaw.
				if( tilt.z < 0 && tilt.x < 0 && xCoefficient >= tiltPositiveYAxis )
					rotation.y = (xCoefficient - tiltPositiveYAxis) / (1 - tiltPositiveYAxis);
				
				if( Mathf.Abs(tilt.y) >= tiltXAxisMinimum )
					rotation.x = -(tilt.y - tiltXAxisMinimum) / (1 - tiltXAxisMinimum);
			}
			
			rotation.x *= rotationSpeed.x;
			rotation.y *= rotationSpeed.y;
			
		
			rotation *= Time.deltaTime;
		
			thisTransform.Rotate(0, rotation.x, 0, Space.World);
		
			cameraPivot.Rotate( -rotation.y, 0, 0 );
			weaponPivot.Rotate( -rotation.y, 0, 0 );
			
		}
	}
}
