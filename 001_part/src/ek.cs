/*
 * Fades this object's audio to silence over fadeTime seconds, starting from Start.
 */
using UnityEngine;
using System.Collections;

public class ek : MonoBehaviour
{
	public float fadeTime = 4.0f;

	void Start()
	{
	    StartCoroutine(FadeAudio(fadeTime, Fade.Out));
	}
	
	public IEnumerator FadeAudio(float timer, Fade fadeType) {
		float start = fadeType == Fade.In ? 0.0f : 1.0f;
		float end = fadeType == Fade.In ? 1.0f : 0.0f;
		float i = 0.0f;
		// With timer 4, i passes 1 after about 4 seconds; Lerp clamps the final overshoot.
		float step = 1.0f/timer;
		
		while (i <= 1.0f) {
			i += step * Time.deltaTime;
			GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
	}
} //END OF CLASS
