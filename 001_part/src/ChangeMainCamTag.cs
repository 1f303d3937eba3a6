/*
 * Each frame, tags the object MainCamera when its NetworkView is locally owned, otherwise
 * Untagged, so Camera.main finds the local camera.
 */
using UnityEngine;

public class ChangeMainCamTag : MonoBehaviour
{
    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        var isMine = true;
        if (GetComponent<NetworkView>().isMine == isMine)
            gameObject.tag = "MainCamera";
        else gameObject.tag = "Untagged";
    }
}
