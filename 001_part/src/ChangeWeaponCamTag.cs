/*
 * Each frame, tags the object WeaponCamera when its NetworkView is locally owned, otherwise
 * Untagged, so only the local player's weapon camera carries that tag.
 */
using UnityEngine;

public class ChangeWeaponCamTag : MonoBehaviour
{
    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        var isMine = true;
        if (GetComponent<NetworkView>().isMine == isMine)
            gameObject.tag = "WeaponCamera";
        else gameObject.tag = "Untagged";
    }
}
