/*
 * Entering this object's trigger plays zoneId's video through the sibling ADCInterstantial.
 */
using UnityEngine;

public class AdTrigger : MonoBehaviour {
    public string zoneId = "YOUR_ADCOLONY_ZONE_ID"
;
	void OnTriggerEnter() {
        GetComponent<ADCInterstantial>().PlayAVideo(zoneId);
	
}
        void Update() {

        }
}
