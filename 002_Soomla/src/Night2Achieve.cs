/*
 * At start, reports an achievement as 100% complete and posts a score of 10 under the same id to
 * the social platform, ignoring both results.
 */
using UnityEngine;
using GooglePlayGames;
public class Night2Achieve : MonoBehaviour {
        string achievement3 = "YOUR_ACHIEVEMENT_ID_6";
        // Use this for initialization
        void Start()
        {

            Social.ReportProgress(achievement3, 100.0, success =>
            {
                if (success)
                {
                }
            });
            Social.ReportScore(10, "YOUR_ACHIEVEMENT_ID_6", success =>
            {
            });

        }
}
