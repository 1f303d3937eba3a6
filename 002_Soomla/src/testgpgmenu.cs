/*
 * Draws one button in the top-left corner, 5% of the screen wide and 10% high, that opens the
 * achievements UI through Unity's Social API.
 */
using UnityEngine;

public class testGPGMenu : MonoBehaviour {
    
	public GUISkin skin;
	public GUIStyle gsignout;
	public GUIStyle medal;
	private string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	private string achievement = "ACHIEVEMENT_ID_PLACEHOLDER";
    
    public void OnGUI()
    {

		GUI.skin = skin;
		if(GUI.Button(new Rect(Screen.width * 0 ,Screen.height * 0, Screen.width * 0.05f , Screen.height * 0.1f), string.Empty, medal)) 
		{
			Social.ShowAchievementsUI();
			print("show achievements"); 
		}
    }
}
