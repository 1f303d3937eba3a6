/*
 * Counts timer down from 80 seconds and loads scene "2" once it reaches zero.
 */
using System;
using UnityEngine;


[Serializable]
public class SceneChangers : MonoBehaviour
{
    public float timer = 80;
    public virtual void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
            Application.LoadLevel("2");
    }
}
