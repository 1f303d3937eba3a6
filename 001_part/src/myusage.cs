/*
 * Drains battery per second by a base 0.35, plus 1 per open door button and usageCounter per lit
 * light. It loads "blackout" once the battery reaches 0 and shows its whole part as a percentage.
 */
using UnityEngine;

[System.Serializable]
public class myusage : MonoBehaviour
{
public GameObject doorLbutton;
public GameObject doorRbutton;
public GameObject lightL;
public GameObject lightR;
public int usageCounter = 0;
public int powerUsage = 0;
public float battery = 256;


public void Start()
{
}

public void Update()
{
	if(doorLbutton.GetComponent<DoorButton>().opened == true)
		battery -= Time.deltaTime * 1;
	if(doorRbutton.GetComponent<DoorButton>().opened == true)
		battery -= Time.deltaTime * 1;
		
	if(lightL.GetComponent<Light>().enabled == true)
	battery -= Time.deltaTime * usageCounter;
	if(lightR.GetComponent<Light>().enabled == true)
	battery -= Time.deltaTime * usageCounter;
	
	
	// Two open doors and one light with usageCounter 2 drain 4.35 per second, so 256 lasts about
	// 59 seconds.
	battery -= Time.deltaTime * 0.35f;
	if(battery <= 0)
		Application.LoadLevel ("blackout");
}

public void OnGUI()
{
int rounded = (int)battery;
	GUI.Label(new Rect(10,Screen.height-32,100,20), rounded + "%");
}


}
