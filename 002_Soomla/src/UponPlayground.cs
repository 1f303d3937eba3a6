/*
 * Entering the trigger sends AC2, which marks an achievement complete and posts a score of 200
 * under the same id; both callbacks ignore success.
 */
using UnityEngine;
using GooglePlayGames;
public class UponPlayground : MonoBehaviour {

	 string achievement2 = "YOUR_ACHIEVEMENT_ID_5";

	void AC2()
        {
            Social.ReportProgress(achievement2, 100.0, success =>
            {

                if (success)
                {
                }
            });
            Social.ReportScore(200, "YOUR_ACHIEVEMENT_ID_5", success =>
            {
            });

        }
	 void OnTriggerEnter()
        {

            SendMessage("AC2");
        }
}
