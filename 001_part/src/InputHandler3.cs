/*
 * While the left button is down, each frame casts a ray through the cursor from the main camera
 * and toggles a Door3 found on the hit object.
 */
using UnityEngine;

public class InputHandler3 : MonoBehaviour
{    
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity))
            {
                Door3 doorObj = (Door3)hitInfo.transform.GetComponent(typeof(Door3));
                if (doorObj) doorObj.PlayDoorAnim();
            }
        }
    }
}
