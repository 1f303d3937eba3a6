using UnityEngine;
using System.Collections;

[System.Serializable]
public class disable : MonoBehaviour {
    /// <summary>
    /// Enables BasicSlenderTeleport on bonny 1 for thirty seconds, then disables it.
    /// </summary>
    public IEnumerator Main() {
        ((BasicSlenderTeleport)GameObject.Find("bonny 1").GetComponent(typeof(BasicSlenderTeleport))).enabled = true;
        yield return new WaitForSeconds(30);
        	((BasicSlenderTeleport)GameObject.Find("bonny 1").GetComponent(typeof(BasicSlenderTeleport))).enabled = false;
    }
}
