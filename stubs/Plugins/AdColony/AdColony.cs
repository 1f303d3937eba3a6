// Stand-in for AdColony (video ads): no ad is ever available or shown; each call is logged, and
// OnVideoFinished is never called since no video plays.
using UnityEngine;

public static class AdColony
{
    public delegate void VideoFinishedDelegate(bool adWasShown);
    public static VideoFinishedDelegate OnVideoFinished;

    static AdColony() { Engine.OnReset += () => OnVideoFinished = null; }

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        Engine.Log("AdColony: configured app " + appId + " (" + appVersion + "), zones " + string.Join(", ", zoneIds));
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        Engine.Log("AdColony: no video available in zone " + zoneId);
        return false;
    }

    public static bool ShowVideoAd(string zoneId)
    {
        Engine.Log("AdColony: no video ad shown in zone " + zoneId);
        return false;
    }
}

/// <summary>The kinds of AdColony video zone (from AdColony's Unity sample).</summary>
public enum ADCVideoZoneType { None, Interstitial, V4VC }
