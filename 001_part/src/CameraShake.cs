/*
 * Each frame adds a random offset of a few thousandths of a unit on each axis to the assigned
 * transform's position.
 */
using UnityEngine;

[System.Serializable]
public class CameraShake : MonoBehaviour
{
	public Transform ObjToShake;
	
	public CameraShake()
	{
	}
	
	public virtual void  Update()
	{
		float x = (Random.Range(0.003f, -0.003f));
		float y = (Random.Range(0.002f, -0.002f));
		float z = (Random.Range(0.003f, -0.003f));
		// The offsets add up from frame to frame, and nothing moves the object back.
		this.ObjToShake.transform.position = this.ObjToShake.transform.position + new Vector3(x, y, z);
	}
}
