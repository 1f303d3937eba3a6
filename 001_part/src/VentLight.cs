/*
 * Clicking toggles Target. A time budget capped at 5 drains while Target is active and refills
 * while it is not, and Target is switched off once the budget falls below zero.
 */
using System;
using UnityEngine;


[Serializable]
public class VentLight : MonoBehaviour
{
    public GameObject Target;
    public float time = 5;
    public virtual void OnMouseDown()
    {
        Target.active = !Target.active;
    }

    public virtual void Update()
    {
        if (Target.active)
            time -= Time.deltaTime;
        if (!Target.active)
            time += Time.deltaTime;
        if (time > 5)
            time = 5;
        if (time < 0)
            Target.active = false;
    }
}
