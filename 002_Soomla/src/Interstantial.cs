/*
 * On start, plays zoneId's video through the sibling ADCInterstantial, then logs a line.
 */
using UnityEngine;

public class Interstantial : MonoBehaviour {
public string zoneId = "YOUR_ADCOLONY_ZONE_ID"
;
	void Start () {
        GetComponent<ADCInterstantial>().PlayAVideo(zoneId);
        print("plyedd");
	}	
}
