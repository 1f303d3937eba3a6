/*
 * Counts timer down to zero and draws it, along with plusTime while guiShow is set.
 */
using UnityEngine;
using System.Collections;

public class TTController : MonoBehaviour {
	
	public float timer = 10.0f;
	public float plusTime = 10.0f;
	public bool guiShow;
	
	public virtual void Update (){
		timer -= Time.deltaTime;
		if (timer <= 0) timer = 0;
	}
	
	public virtual void OnGUI () { 
		bool go = true;
		GUI.Box ( new Rect(10,10,50,20),  "" + timer.ToString("0"));
		if ( guiShow == go ){
			GUI.Box ( new Rect( 65,10,50,20),  "+" + plusTime.ToString("0") );
			// A new coroutine starts on every OnGUI call while guiShow holds, and the earliest one
			// clears it two seconds later.
			StartCoroutine(ShowGUI());
		}
	}
	
	public virtual IEnumerator ShowGUI () {
		yield return new WaitForSeconds ( 2 );
		guiShow = false;
	}
	
}
