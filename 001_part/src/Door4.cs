/*
 * Alternates DoorCloseeee and DoorOpennnn on each PlayDoorAnim call made while nothing plays, and
 * a click on this object flips whether coffeexam on dc runs.
 */
using UnityEngine;

public class Door4 : MonoBehaviour
{
    private int m_LastIndex;

	public void  OnMouseDown (){
		// If no active object is named dc, this line throws.
		GameObject.Find("dc").GetComponent<coffeexam>().enabled = !GameObject.Find("dc").GetComponent<coffeexam>().enabled; 
	}
	
    public void PlayDoorAnim()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
        
            if (m_LastIndex == 0)
            {
                GetComponent<Animation>().Play("DoorCloseeee");
                m_LastIndex = 1;                
            }
            else
            {
                GetComponent<Animation>().Play("DoorOpennnn");
                m_LastIndex = 0;                
            }
        }
    }  
}
