/*
 * An empty MonoBehaviour; its Start and Update do nothing.
 */
using System;
using UnityEngine;


[Serializable]
public class TbonnieAct : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
