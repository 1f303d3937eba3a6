/*
 * Counts timer down each frame and loads SceneName once it reaches zero.
 */
using UnityEngine;
[System.Serializable]
public class switchscene : MonoBehaviour {
	public string SceneName = string.Empty;
	public float timer;
	public virtual void Update () {
		timer -= Time.deltaTime;
		if (timer > 0) {
			return;
		}
		Application.LoadLevel(SceneName);
	}
}
