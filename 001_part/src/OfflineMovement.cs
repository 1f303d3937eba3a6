/*
 * Moves a CharacterController from a touch joystick and turns the body and two pivots from a
 * second touch pad, or from device tilt when that pad is absent. Start finds both pads by object
 * name. Update turns stick input into a speed-scaled world direction, adds jump and gravity
 * velocity, moves, and then applies rotation only while grounded. Jumps come from
 * PlayerJump.jumped. OnEndGame disables the pads and this component.
 */
using System;
using UnityEngine;



[Serializable]
[RequireComponent(typeof(CharacterController))]
public class OfflineMovement : MonoBehaviour
{
    public Joystick moveTouchPad;
    public Joystick rotateTouchPad;
    public Transform cameraPivot;
    public Transform weaponPivot;
    public float forwardSpeed = 4;
    public float backwardSpeed = 1;
    public float sidestepSpeed = 1;
    public float jumpSpeed = 8;
    public float inAirMultiplier = 0.25f;
    public Vector2 rotationSpeed = new Vector2(50, 25);
    public float tiltPositiveYAxis = 0.6f;
    public float tiltNegativeYAxis = 0.4f;
    public float tiltXAxisMinimum = 0.1f;
    [NonSerialized]
    public static bool jumpbool;

    private Transform thisTransform;
    private CharacterController character;
    private Vector3 cameraVelocity;
    private Vector3 weaponVelocity;
    private Vector3 velocity;
    private bool canJump = true;
    public virtual void Start()
    {
        moveTouchPad = (Joystick) GameObject.Find("Joystick").GetComponent("Joystick");
        rotateTouchPad = (Joystick) GameObject.Find("TouchPad").GetComponent("Joystick");
        thisTransform = (Transform) GetComponent(typeof(Transform));
        character = (CharacterController) GetComponent(typeof(CharacterController));
    }

    public virtual void OnEndGame()
    {
        moveTouchPad.Disable();
        if (rotateTouchPad != null)
            rotateTouchPad.Disable();
        enabled = false;
    }

    public virtual void Update()
    {
        var movement = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0, moveTouchPad.position.y));
        movement.y = 0;
        movement.Normalize();
        // The dominant stick axis picks the speed. For example, (0.3, 0.8) gives forwardSpeed 4 ×
        // 0.8 = 3.2, while (0.9, -0.2) gives sidestepSpeed 1 × 0.9 = 0.9.
        var absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
        if (absJoyPos.y > absJoyPos.x)
        {
            if (moveTouchPad.position.y > 0)
                movement *= forwardSpeed * absJoyPos.y;
            else
                movement *= backwardSpeed * absJoyPos.y;
        }
        else
            movement *= sidestepSpeed * absJoyPos.x;

        bool jump;
        Joystick touchPad;
        // This local hides the static field of the same name and stays false while airborne.
        bool jumpbool = false;

        if (character.isGrounded)
        {
            jump = false;
            touchPad = null;
            jumpbool = PlayerJump.jumped;
            if (rotateTouchPad != null)
                touchPad = rotateTouchPad;
            else
                touchPad = moveTouchPad;
            // canJump re-arms only when no finger is on the chosen pad, so holding a press gives
            // one jump.
            if (!touchPad.IsFingerDown())
                canJump = true;
            if (canJump && jumpbool)
            {
                jump = true;
                canJump = false;
            }
            if (jump)
            {
                velocity = character.velocity;
                velocity.y = jumpSpeed;
            }
        }
        else
        {
            // While airborne, velocity.y gathers gravity each frame and horizontal input is cut to
            // inAirMultiplier, a quarter at 0.25.
            velocity.y += Physics.gravity.y * Time.deltaTime;
            movement.x *= inAirMultiplier;
            movement.z *= inAirMultiplier;
        }

        movement += velocity;
        // Full gravity is added every frame, grounded or not. The whole sum is then scaled by
        // deltaTime into a per-frame displacement.
        movement += Physics.gravity;
        movement *= Time.deltaTime;
        // A velocity set here only lasts if the move leaves the controller airborne, because a
        // grounded result zeroes it below.
        if (jumpbool)
        {
            velocity = character.velocity;
            velocity.y = jumpSpeed;
        }

        character.Move(movement);

        if (character.isGrounded)
            velocity = Vector3.zero;
        if (character.isGrounded)
        {
            var camRot = Vector2.zero;
            if (rotateTouchPad != null)
                camRot = rotateTouchPad.position;
            else
            {
                // Tilt fallback, applied only when z and x are both negative. For example, |x| 0.8
                // past 0.6 gives camRot.y = (0.8-0.6)/0.4 = 0.5, and |x| 0.2 under 0.4 gives
                // -(0.4-0.2)/0.4 = -0.5.
                var dir = Input.acceleration;
                var absTiltXAxis = Mathf.Abs(dir.x);
                if (dir.z < 0 && dir.x < 0)
                {
                    if (absTiltXAxis >= tiltPositiveYAxis)
                        camRot.y = (absTiltXAxis - tiltPositiveYAxis) / (1 - tiltPositiveYAxis);
                    else if (absTiltXAxis <= tiltNegativeYAxis)
                        camRot.y = -(tiltNegativeYAxis - absTiltXAxis) / tiltNegativeYAxis;
                }
                if (Mathf.Abs(dir.y) >= tiltXAxisMinimum)
                    camRot.x = -(dir.y - tiltXAxisMinimum) / (1 - tiltXAxisMinimum);
            }
            // Yaw turns the whole body in world space. Pitch turns the camera and weapon pivots
            // locally by the same amount, so they stay aligned.
            camRot.x *= rotationSpeed.x;
            camRot.y *= rotationSpeed.y;
            camRot *= Time.deltaTime;
            thisTransform.Rotate(0, camRot.x, 0, Space.World);
            cameraPivot.Rotate(-camRot.y, 0, 0);
            weaponPivot.Rotate(-camRot.y, 0, 0);
        }
    }
}
