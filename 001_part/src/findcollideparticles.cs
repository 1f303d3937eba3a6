/*
 * After each frame's update, removes every emitter particle whose energy exceeds burstEnergy,
 * spawning explosionObject at its position, and writes back only the remaining particles.
 */
using UnityEngine;

[System.Serializable]
public class findcollideparticles : MonoBehaviour
{
public float burstEnergy = 10;
public Transform explosionObject;
 public void LateUpdate() {

 Particle[] particles = GetComponent<ParticleEmitter>().particles;
 
 int[] noBurstIndex = new int[particles.Length];

 
 int index = 0;

  for (int i = 0; i < GetComponent<ParticleEmitter>().particleCount; i++)
  {
    // Burst particles are coloured yellow but not kept, so 5 particles with 2 above 10 leave an
    // array of 3.
    if( particles[i].energy > burstEnergy){ 

 
 particles[i].color = Color.yellow;
       if(explosionObject)
      Instantiate(explosionObject, particles[i].position, Quaternion.identity);
 
 
     }
	 else{
	    
	   noBurstIndex [index++]= i;
	 }
	 
  }
  
    Particle[] array = new Particle [index];
    for (int i = 0; i < index; i++)
  {
	
      array [i] = particles [noBurstIndex[i]];
	  
  }
       
      GetComponent<ParticleEmitter>().particles = array;
 }
}
