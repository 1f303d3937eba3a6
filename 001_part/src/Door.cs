/*
 * Plays DoorClose and DoorOpen in turn each time PlayDoorAnim is called, and clicking this object
 * toggles the enabled flag of the coffeexam component on the object named dc.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    private int m_LastIndex;    

	public void  OnMouseDown (){
		GameObject.Find("dc").GetComponent<coffeexam>().enabled = !GameObject.Find("dc").GetComponent<coffeexam>().enabled; 
	}

    public void PlayDoorAnim()
    {
        // Calls that arrive while a clip is still playing are ignored.
        if (!GetComponent<Animation>().isPlaying)
        {
        
            if (m_LastIndex == 0)
            {
                GetComponent<Animation>().Play("DoorClose");
                m_LastIndex = 1;                
            }
            else
            {
                GetComponent<Animation>().Play("DoorOpen");
                m_LastIndex = 0;                
            }
        }
    }  
}
