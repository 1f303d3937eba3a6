/*
 * When run as a coroutine, Main waits 35 seconds and then activates gameobject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class waitforfreddy : MonoBehaviour
{
	public GameObject gameobject;
 
 public IEnumerator Main(){
         yield return new WaitForSeconds (35);
        gameobject.SetActive(true);

   }
}
