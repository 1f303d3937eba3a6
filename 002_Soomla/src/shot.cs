/*
 * Each frame it decrements bullets, plays the pistol animations and casts a 500-unit ray forward
 * from this object, sending HitBullet with dmg to any Player-tagged object the ray hits. The
 * on-screen button repeats the same ray cast on each click, and both paths write to the shared hit
 * field.
 */
using UnityEngine;

public class shot : Photon.MonoBehaviour {
	public GameObject target;


	private RaycastHit hit; 
	public GameObject Pistol;
	public int bullets = 100000000;
	public int dmg = -5;




void Update() 
{
	bullets--;
	Pistol.GetComponent<Animation>().Play("IdleAnimAXE");
	Pistol.GetComponent<Animation>().Play("HitAnim");
	
	Vector3 fwd = transform.TransformDirection(Vector3.forward);
	if (Physics.Raycast(transform.position, fwd ,out hit, 500))
	{
		
		if(hit.transform.gameObject.tag == "Player"){
			// DontRequireReceiver means a Player without a HitBullet method is skipped with no
			// error; dmg is passed unchanged, -5 by default.
			hit.transform.gameObject.SendMessage("HitBullet", dmg, SendMessageOptions.DontRequireReceiver);	
		}
	}
	else{
		return;
	}

}


 


void OnGUI()
	{
		if(GUI.Button(new Rect(Screen.width * 0.455f, Screen.height * 0.41f, Screen.width * 0.25f, Screen.height / 5f), "_Skin"))
		{
			
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			if (Physics.Raycast(transform.position, fwd ,out hit, 500))
			{
				if(hit.transform.gameObject.tag == "Player"){
					hit.transform.gameObject.SendMessage("HitBullet", dmg, SendMessageOptions.DontRequireReceiver);	
				}
			}
		}
	}
}
