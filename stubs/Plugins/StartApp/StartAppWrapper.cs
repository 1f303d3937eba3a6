// Stand-in for the StartApp ad SDK's Unity wrapper (splash and interstitial ads): no ad is ever
// loaded or shown; each call is logged.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() { Engine.Log("StartApp: init"); }
        public static void loadAd() { Engine.Log("StartApp: loadAd, no ad loaded"); }
        public static bool showAd() { Engine.Log("StartApp: showAd, no ad shown"); return false; }
        public static void showSplash() { Engine.Log("StartApp: showSplash, no splash shown"); }
    }
}
