/*
 * Lists the pickup kinds: health and several ammunition types.
 */
using System;
using UnityEngine;

[Serializable]
public enum PickupType
{
    /// <summary>
    /// Values are implicit integers from 0, so reordering changes stored values.
    /// </summary>
    Health,
    Rockets,
    RifleMagazines,
    PistolMagazines,
    SniperMagazines,
    Shells,
    Projectiles,
    StickGrenades,
}
