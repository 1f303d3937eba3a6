// Stand-in for Unity: Social, the engine's front for a game-services platform (Google Play Games
// plugs in through Social.Active). With no platform set, every report fails.
using System;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Social forwards each call to Active, and an engine reset puts the refusing platform back.
    /// That platform still invokes each callback it is given, with false.
    /// </summary>
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
    }
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        class None : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public void Authenticate(Action<bool> callback) { Engine.Log("Social: no platform, sign-in refused"); callback?.Invoke(false); }
            public bool authenticated { get { return false; } }
            public string userName { get { return ""; } }
            public void ReportProgress(string id, double progress, Action<bool> callback) { Engine.Log("Social: no platform, progress " + id + " not reported"); callback?.Invoke(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { Engine.Log("Social: no platform, score " + score + " not reported"); callback?.Invoke(false); }
            public void ShowAchievementsUI() { Engine.Log("Social: no platform, no achievements UI"); }
            public void ShowLeaderboardUI() { Engine.Log("Social: no platform, no leaderboard UI"); }
        }
        static ISocialPlatform none = new None();
        public static ISocialPlatform Active { get; set; } = none;
        static Social() { Engine.OnReset += () => Active = none; }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
