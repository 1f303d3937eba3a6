/*
 * Entering the trigger sends AC4, which marks an achievement complete and posts a score of 200
 * under the same id; both callbacks ignore success.
 */
using UnityEngine;
using GooglePlayGames;
public class GFOHNO : MonoBehaviour {
        string achievement5 = "YOUR_ACHIEVEMENT_ID_3";
        void AC4()
        {
            Social.ReportProgress(achievement5, 100.0, success =>
            {

                if (success)
                {
                }
            });
            Social.ReportScore(200, "YOUR_ACHIEVEMENT_ID_3", success =>
            {
            });

        }
        void OnTriggerEnter()
        {

            // SendMessage calls AC4 on every component of this object that has it.
            SendMessage("AC4");
        }
}
