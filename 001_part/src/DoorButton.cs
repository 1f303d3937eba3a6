/*
 * Each frame colours the button by LastIndex, draining Power.power by 0.01 per frame while it is
 * 1. It then slides the linked door down while opened is true and up while it is false, clamping
 * the door between two heights taken in Start.
 */
using UnityEngine;

[System.Serializable]
public partial class DoorButton : MonoBehaviour
{

public Transform door;

public bool opened = false;

private float doorStartPositionY = 0;
private float doorEndPositionY = 0;


public void Start()
{

doorStartPositionY  = transform.position.y;
// Both limits come from the button's own height, not the door's: a button at y = 2 gives 2 and 8,
// and at y = 0 both are 0.
doorEndPositionY = transform.position.y * 4;

}

public void Update()
{

		if (LastIndex == 1) {
			GetComponent<Renderer>().material.color = Color.red;
			Power.power -=0.01f;
		}

		if (LastIndex == 0) {
			GetComponent<Renderer>().material.color = Color.green;
		}

// A button that slides no door (DoorClicker's) has only its linkedoor.
if(door == null)
return;

if(opened == true)
{
// The door sinks 4 units per second; the open state stops at the start height.
Vector3 pos = door.transform.position;
pos.y = door.transform.position.y - Time.deltaTime * 4;
door.transform.position = pos;


if(door.transform.position.y <= doorStartPositionY)
{

Vector3 condespos = door.transform.position;
condespos.y = doorStartPositionY;
door.transform.position = condespos;



}


}


if(opened == false)
{
Vector3 pos1 = door.transform.position;
pos1.y = door.transform.position.y + Time.deltaTime * 4;
door.transform.position = pos1;


if(door.transform.position.y >= doorEndPositionY)
{

Vector3 endpos = door.transform.position;
endpos.y = doorEndPositionY;
door.transform.position = endpos;


}

}

}
}
