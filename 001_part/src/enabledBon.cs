/*
 * Main, run as a coroutine, plays the kreep animation after twenty seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enabledBon : MonoBehaviour {
    public IEnumerator Main() {
        yield return new WaitForSeconds(20);
        	GetComponent<Animation>().Play("kreep");
    }
}
