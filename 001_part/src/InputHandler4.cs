/*
 * Each frame with the left button held, fires a camera ray through the mouse position and calls
 * PlayDoorAnim on a Door4 attached to the hit object.
 */
using UnityEngine;

public class InputHandler4 : MonoBehaviour
{    
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity))
            {
                Door4 doorObj = (Door4)hitInfo.transform.GetComponent(typeof(Door4));
                if (doorObj) doorObj.PlayDoorAnim();
            }
        }
    }
}
