/*
 * Works like Door but with the clips DoorClosee and DoorOpenn; a click on this object enables or
 * disables coffeexam on the object named dc.
 */
using UnityEngine;

public class Door2 : MonoBehaviour
{
    private int m_LastIndex;

	public void  OnMouseDown (){
		GameObject.Find("dc").GetComponent<coffeexam>().enabled = !GameObject.Find("dc").GetComponent<coffeexam>().enabled; 
	}
	
    public void PlayDoorAnim()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
        
            // m_LastIndex starts at 0, so the first call closes.
            if (m_LastIndex == 0)
            {
                GetComponent<Animation>().Play("DoorClosee");
                m_LastIndex = 1;                
            }
            else
            {
                GetComponent<Animation>().Play("DoorOpenn");
                m_LastIndex = 0;                
            }
        }
    }  
}
