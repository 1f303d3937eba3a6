/*
 * Cools coffeeTemperature by 2 per second while enabled and loads blackout once it drops below
 * newscene, which stays 0; starting from 90, that takes 45 seconds.
 */
using UnityEngine;

public class coffeexam : MonoBehaviour
{
		public float coffeeTemperature = 90; 
        
		public float doorgone = 69;
		float newscene; 
		
		public int usageCounter = 20;
		
		void Update () {	
			if (Input.touchCount > 0) {
			}
			OnMouseDown ();
			// Decrease coffee temperature over time.
			coffeeTemperature = coffeeTemperature - Time.deltaTime * 2;
		} 
        void OnMouseDown () {
        if (coffeeTemperature < newscene)
        Application.LoadLevel("blackout");
		}
}
