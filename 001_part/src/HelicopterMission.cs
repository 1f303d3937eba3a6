/*
 * Runs a short opening sequence and a fade-to-scene ending. Start hides UIManagement for about 2
 * seconds, then turns foxy to face yaw 270, shows the UI again and removes the text object. OnGUI
 * moves a full-screen fade texture's alpha toward fadeDir every GUI pass. Finished plays the bell,
 * waits 5 seconds and starts FadeNextScene, which reverses the fade and loads "night3".
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HelicopterMission : MonoBehaviour
{
	public AudioClip mixbell;

	public GameObject UIManagement;

	public Transform foxy;

	public GameObject text;

	public float fadeSpeed = 2.5f;

	private int drawDepth = -1000;

	private float alpha = 1f;

	private int fadeDir = -1;

	public Texture2D fadeOutTexture;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);
		UIManagement.SetActive(false);
		yield return new WaitForSeconds(2f);
		foxy.rotation = Quaternion.Euler(0f, 270f, 0f);
		UIManagement.SetActive(true);
		Object.Destroy(text);
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator Finished()
	{
		GetComponent<AudioSource>().PlayOneShot(mixbell);
		yield return new WaitForSeconds(5f);
		StartCoroutine_Auto(FadeNextScene());
	}

	public virtual void OnGUI()
	{
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// A depth of -1000 draws this texture above OnGUI output with a higher depth.
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), fadeOutTexture);
	}

	public virtual float BeginFade(int direction)
	{
		fadeDir = direction;
		return fadeSpeed;
	}

	public virtual IEnumerator FadeNextScene()
	{
		// The wait equals fadeSpeed in seconds, 2.5 by default, while alpha reaches 1 after 1 /
		// 2.5 = 0.4 seconds.
		float fadeTime = GetComponent<HelicopterMission>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		Application.LoadLevel("night3");
	}

	public virtual void Main()
	{
	}
}
