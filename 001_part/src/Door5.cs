/*
 * The first PlayDoorAnim call plays DoorOpennnnn and the next plays DoorCloseeeee, alternating
 * from there and ignoring calls during playback; clicking toggles coffeexam on dc.
 */
using UnityEngine;

public class Door5 : MonoBehaviour
{
    private int m_LastIndex;

	public void  OnMouseDown (){
		GameObject.Find("dc").GetComponent<coffeexam>().enabled = !GameObject.Find("dc").GetComponent<coffeexam>().enabled; 
	}
	
    public void PlayDoorAnim()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
        
            // m_LastIndex 0 means the next clip opens.
            if (m_LastIndex == 0)
            {
                GetComponent<Animation>().Play("DoorOpennnnn");
                m_LastIndex = 1;                
            }
            else
            {
                GetComponent<Animation>().Play("DoorCloseeeee");
                m_LastIndex = 0;                
            }
        }
    }  
}
