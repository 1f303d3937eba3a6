/*
 * Spins the object about world axes through its own position, either constantly at the given
 * speeds in degrees per second or, when manual is set, by the Horizontal and Vertical input axes.
 */
using UnityEngine;

[System.Serializable]
public class rotater : MonoBehaviour
{
public float xSpeed = 1;
public float ySpeed = 1;
public float zSpeed = 1;
public bool manual = false;
public void Update ()
{
if(!manual)
	{
	    // ySpeed drives the turn about world right and xSpeed the turn about world up, in both
	    // modes.
	    transform.RotateAround ( transform.position, Vector3.right, ySpeed * Time.deltaTime ) ;
	    transform.RotateAround ( transform.position, Vector3.up, xSpeed * Time.deltaTime ) ;
	    transform.RotateAround ( transform.position, Vector3.forward, zSpeed * Time.deltaTime ) ;
	}
	else
	{
	    if(Input.GetAxis("Horizontal") != 0)
	    transform.RotateAround ( transform.position, Vector3.up, Input.GetAxis("Horizontal") * xSpeed * Time.deltaTime ) ;
	    if(Input.GetAxis("Vertical") != 0)
	    transform.RotateAround ( transform.position, Vector3.right, Input.GetAxis("Vertical")  * ySpeed * Time.deltaTime ) ;
	}
}
}
