/*
 * While any touch is held, each frame checks this object's Light and, if it is on, enables the
 * coffeexam component on the "dc" object.
 */
using UnityEngine;

[System.Serializable]
public class CoffeeTrigger : MonoBehaviour
{
  
   public Light myLight;
   
   public void Update ()
   {
     if (Input.touchCount > 0 )
     Use();
   }
   
  
   public void Start ()
   {
     myLight = GetComponent<Light>();
  }
  
   public void Use ()
   {
   if(myLight.enabled == true)
       GameObject.Find("dc").GetComponent<coffeexam>().enabled = true;
   }
   
}
