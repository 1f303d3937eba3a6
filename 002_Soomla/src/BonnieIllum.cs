/*
 * On trigger entry, sends the AC message, which reports an achievement as 100% complete and posts
 * a score of 10 under the same id to the social platform; both callbacks ignore the result.
 */
using UnityEngine;
using GooglePlayGames;
public class BonnieIllum : MonoBehaviour {
     string achievement = "YOUR_ACHIEVEMENT_ID_1";
    void AC()
    {
        Social.ReportProgress(achievement, 100.0, success =>
        {

            if (success)
            {
            }
        });
        Social.ReportScore(10, "YOUR_ACHIEVEMENT_ID_1", success =>
        {
        });
    }
    void OnTriggerEnter()
    {

        SendMessage("AC");
    }

}
