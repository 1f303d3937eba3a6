/*
 * Holding the left mouse button raycasts from the main camera through the cursor each frame and
 * asks any Door2 on the hit object to toggle.
 */
using UnityEngine;

public class InputHandler2 : MonoBehaviour
{    
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity))
            {
                Door2 doorObj = (Door2)hitInfo.transform.GetComponent(typeof(Door2));
                if (doorObj) doorObj.PlayDoorAnim();
            }
        }
    }
}
