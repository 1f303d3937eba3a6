/*
 * Caches its own Transform in myTransform when Awake runs, and also holds a second public
 * Transform, LinkedTransform.
 */
using System;
using UnityEngine;

[Serializable]
public class target : MonoBehaviour
{
    public Transform LinkedTransform;
    public Transform myTransform;

    public target()
    {
    }

    public virtual void Awake()
    {
        myTransform = transform;
    }

    public virtual void Main()
    {
    }
}
