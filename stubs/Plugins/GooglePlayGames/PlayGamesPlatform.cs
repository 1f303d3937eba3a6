// Stand-in for Google Play Games (sign-in, achievements, leaderboards) as Unity's Social platform:
// sign-in is refused, achievements and scores report failure, every call is logged.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Engine.Log("Google Play Games: sign-in refused");
                // The callback runs before Authenticate returns; the real plugin answers later,
                // after its sign-in flow.
                callback?.Invoke(false);
            }
            public bool authenticated { get { return false; } }
            public string userName { get { return ""; } }
        }

        ILocalUser user = new LocalUser();

        /// <summary>Makes Google Play Games the engine's Social.Active platform.</summary>
        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            Engine.Log("Google Play Games activated as the Social platform");
            return platform;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Log("Google Play Games: progress " + achievementID + " " + progress + " not reported (not signed in)");
            callback?.Invoke(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Log("Google Play Games: score " + score + " on " + board + " not reported (not signed in)");
            callback?.Invoke(false);
        }

        public void ShowAchievementsUI() { Engine.Log("Google Play Games: ShowAchievementsUI (not signed in, nothing shown)"); }
        public void ShowLeaderboardUI() { Engine.Log("Google Play Games: ShowLeaderboardUI (not signed in, nothing shown)"); }
    }
}
