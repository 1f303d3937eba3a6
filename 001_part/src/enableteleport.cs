using UnityEngine;
using System.Collections;

[System.Serializable]
public class enableteleport : MonoBehaviour {
    public GameObject CustomTeleporter;
    public IEnumerator Main() {
        // Sets CustomTeleporter active two seconds after this coroutine starts.
        yield return new WaitForSeconds(2);
        	CustomTeleporter.active = true;
    }
}
