/*
 * Loads the online scene three seconds after the object starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Wait : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds(3);
		Application.LoadLevel("online");
	}
}
