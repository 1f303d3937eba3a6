/*
 * When the player enters, plays Sound on musicbox's AudioSource and covers the screen with face
 * for 2.5 seconds, then deactivates thisObj. The coroutine sets timer, and OnGUI reads it on every
 * GUI event to decide whether to draw.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FreddyDistract : MonoBehaviour
{
	public Texture face;
	public bool timer;
	public GameObject musicbox;
	public AudioClip Sound;
	public GameObject thisObj;
	
	public FreddyDistract()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider pl)
	{
		if (pl.tag == "Player") {
			((AudioSource)this.musicbox.GetComponent(typeof(AudioSource))).PlayOneShot(this.Sound);
			this.timer = true;
			yield return new WaitForSeconds(2.50f);
			this.timer = false;
			this.thisObj.active = false;
		}
	}
	public virtual void  OnGUI()
	{
		if (this.timer)
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.face);
	}
}
