/*
 * At start, reports an achievement as fully complete and posts a score of 10 under the same id to
 * the social platform; results are not acted on.
 */
using UnityEngine;
using GooglePlayGames;

public class UHOH: MonoBehaviour
{

    string achievement4 = "YOUR_ACHIEVEMENT_ID_4";
   
	// Use this for initialization
	void Start () {

        Social.ReportProgress(achievement4, 100.0, success =>
        {
            if (success)
            {
            }
        });
        Social.ReportScore(10, "YOUR_ACHIEVEMENT_ID_4", success =>
        {
        });
	}
        
}
