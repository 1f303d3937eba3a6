using UnityEngine;

/// <summary>
/// The base of the HUD texture pieces such as TimerGUI; it adds nothing of its own.
/// </summary>
[System.Serializable]
public class TextureGUI
{
}
