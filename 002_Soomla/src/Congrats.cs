/*
 * At start, reports an achievement as fully complete and posts a score of 5 under the same id to
 * the social platform; results are not acted on.
 */
using UnityEngine;
using GooglePlayGames;
public class Congrats : MonoBehaviour {

	string achievement3 = "YOUR_ACHIEVEMENT_ID_2";
	void Start () {

        Social.ReportProgress(achievement3, 100.0, success =>
        {
            if (success)
            {
            }
        });
        Social.ReportScore(5, "YOUR_ACHIEVEMENT_ID_2", success =>
        {
        });
	}
        
}
