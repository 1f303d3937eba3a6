/*
 * Keeps this object across scene loads, makes Play Games the Social platform, then starts sign-in.
 */
using GooglePlayGames;
using UnityEngine;

public class GooglePlayInitialize : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => { });
    }
}
