/*
 * Alternates the clips DoorCloseee and DoorOpennn on each PlayDoorAnim call that arrives while no
 * clip is playing; it has no click handler.
 */
using UnityEngine;

public class Door3 : MonoBehaviour
{
    private int m_LastIndex;  

    public void PlayDoorAnim()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
        
            if (m_LastIndex == 0)
            {
                GetComponent<Animation>().Play("DoorCloseee");
                m_LastIndex = 1;                
            }
            else
            {
                GetComponent<Animation>().Play("DoorOpennn");
                m_LastIndex = 0;                
            }
        }
    }  
}
