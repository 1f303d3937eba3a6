/*
 * Main, run as a coroutine, enables the BasicSlenderTeleport component on the object named bonny 1
 * and disables it again thirty seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class disable : MonoBehaviour {
    public IEnumerator Main() {
        GameObject.Find("bonny 1").GetComponent<BasicSlenderTeleport>().enabled = true;
        yield return new WaitForSeconds(30);
        	GameObject.Find("bonny 1").GetComponent<BasicSlenderTeleport>().enabled = false;
    }
}
