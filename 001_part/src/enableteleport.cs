using UnityEngine;
using System.Collections;

[System.Serializable]
public class enableteleport : MonoBehaviour {
    public GameObject CustomTeleporter;
    public IEnumerator Main() {
        // Sets tele0 active two seconds after this coroutine starts.
        yield return new WaitForSeconds(2);
        	GameObject.Find("tele0").active = true;
    }
}
