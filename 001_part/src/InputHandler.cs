/*
 * On each frame the left button is held, raycasts from the main camera through the cursor and
 * tells a Door on the first hit object to toggle.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour
{
    void Update() // Detects mouse buttonss
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity))
            {
                Door doorObj = (Door)hitInfo.transform.GetComponent(typeof(Door));
                if (doorObj) doorObj.PlayDoorAnim();
            }
        }
 
    }
} //end of class
