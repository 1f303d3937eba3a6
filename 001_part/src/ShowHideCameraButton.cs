/*
 * Holds a weAreWatching object reference, and its Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ShowHideCameraButton : MonoBehaviour
{

public GameObject weAreWatching;

public void Start()
{

}

public void Update()
{

}


}
