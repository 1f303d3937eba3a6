/*
 * Drives a CharacterController from two on-screen pads. The pads are found by the object names
 * "Joystick" and "TouchPad". Each frame the move pad sets a horizontal move, gravity is added, and
 * the result is scaled by the frame time and applied. The second pad yaws the body and pitches the
 * camera and weapon pivots, only while the controller is grounded.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[Serializable]
public class HelicopterMovement : MonoBehaviour
{
	public Joystick moveTouchPad;

	public Joystick rotateTouchPad;

	public Transform cameraPivot;

	public Transform weaponPivot;

	public float forwardSpeed = 4f;

	public float backwardSpeed = 1f;

	public float sidestepSpeed = 1f;

	public Vector2 rotationSpeed = new Vector2(50f, 25f);

	private Vector3 cameraVelocity;

	private Vector3 weaponVelocity;

	private Vector3 velocity;

	private CharacterController character;

	private Transform thisTransform;

	public virtual void Start()
	{
		moveTouchPad = (Joystick)GameObject.Find("Joystick").GetComponent("Joystick");
		rotateTouchPad = (Joystick)GameObject.Find("TouchPad").GetComponent("Joystick");
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
	}

	public virtual void Update()
	{
		Vector3 desiredMove = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0f, moveTouchPad.position.y));
		// Flattening and normalizing keep the direction only, and the larger pad axis then sets
		// the speed.
		desiredMove.y = 0f;
		desiredMove.Normalize();
		// The dominant axis picks the speed. For a pad at (0.3, 0.8), y wins and forward gives 4 *
		// 0.8 = 3.2 units per second. A tie goes to sidestep.
		Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
		if (!(absJoyPos.y <= absJoyPos.x))
		{
			if (!(moveTouchPad.position.y <= 0f))
			{
				desiredMove *= forwardSpeed * absJoyPos.y;
			}
			else
			{
				desiredMove *= backwardSpeed * absJoyPos.y;
			}
		}
		else
		{
			desiredMove *= sidestepSpeed * absJoyPos.x;
		}
		if (character.isGrounded)
		{
			Joystick active = null;
			if ((bool)rotateTouchPad)
			{
				active = rotateTouchPad;
			}
			else
			{
				active = moveTouchPad;
			}
		}
		desiredMove += velocity;
		// Gravity is added once per frame, not accumulated, so falling speed stays at
		// Physics.gravity.
		desiredMove += Physics.gravity;
		desiredMove *= Time.deltaTime;
		character.Move(desiredMove);
		if (character.isGrounded)
		{
			velocity = Vector3.zero;
		}
		if (character.isGrounded)
		{
			Vector2 rotation = Vector2.zero;
			if ((bool)rotateTouchPad)
			{
				rotation = rotateTouchPad.position;
			}
			// rotationSpeed is in degrees per second at full deflection: a pad x of 1 yaws 50
			// degrees per second.
			rotation.x = rotation.x * rotationSpeed.x;
			rotation.y = rotation.y * rotationSpeed.y;
			rotation *= Time.deltaTime;
			thisTransform.Rotate(0f, rotation.x, 0f, Space.Self);
			// Pad y is negated, so pushing up pitches the camera and weapon pivots the same way.
			cameraPivot.Rotate(0f - rotation.y, 0f, 0f);
			weaponPivot.Rotate(0f - rotation.y, 0f, 0f);
		}
	}

	public virtual void Main()
	{
	}
}
