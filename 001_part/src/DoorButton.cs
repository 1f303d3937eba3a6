using UnityEngine;

[System.Serializable]
public class DoorButton : MonoBehaviour
{

public Transform door;

public bool opened = false;

private float doorStartPositionY = 0;
private float doorEndPositionY = 0;


public void Start()
{

doorStartPositionY  = transform.position.y;
// The end height is four times this button's start height: y = 2 ends at 8, and y = 0 ends at 0.
doorEndPositionY = transform.position.y * 4;

}

public void Update()
{

if(opened == true)
{
// The door rises 4 units per second; the open state stops at the start height.
float d = door.transform.position.y + Time.deltaTime * 4;
Vector3 pos = door.transform.position;
pos.y = d;
door.transform.position = pos;


if(door.transform.position.y >= doorStartPositionY)
{

float cont = doorStartPositionY;
Vector3 condespos = door.transform.position;
condespos.y = cont;
door.transform.position = condespos;



}


}


// The closed state also rises 4 units per second, stopping at the end height.
if(opened == false)
{
float a = door.transform.position.y + Time.deltaTime * 4;
Vector3 pos1 = door.transform.position;
pos1.y = a;
door.transform.position = pos1;


if(door.transform.position.y >= doorEndPositionY)
{

float cont1 = doorEndPositionY;
Vector3 cont2 = door.transform.position;
cont2.y = cont1;
door.transform.position = cont2;


}

}

}
}
