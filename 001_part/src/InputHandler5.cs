/*
 * For every frame the left button stays pressed, raycasts from the main camera at the cursor and
 * toggles a Door5 on whatever it hits first.
 */
using UnityEngine;

public class InputHandler5 : MonoBehaviour
{    
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity))
            {
                Door5 doorObj = (Door5)hitInfo.transform.GetComponent(typeof(Door5));
                if (doorObj) doorObj.PlayDoorAnim();
            }
        }
    }
}
