using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the kills and deaths Score sends for Freddy, Chica, Bonnie, Foxy and the guard, and the
/// score PlayerDamageNew adds to. It lives on the object named "ScoreManager".
/// </summary>
public class ScoreManager : MonoBehaviour {

	public int score;
	public int freddyKills, chicaKills, bonnieKills, foxyKills, playerKills;
	public int freddyDeaths, chicaDeaths, bonnieDeaths, foxyDeaths, playerDeaths;

	public void addScore (int points) {
		score += points;
	}

	void _ADD_KILL_TO_Freddy () { freddyKills++; }
	void _ADD_KILL_TO_chica () { chicaKills++; }
	void _ADD_KILL_TO_bonnie () { bonnieKills++; }
	void _ADD_KILL_TO_Foxy () { foxyKills++; }
	void _ADD_KILL_TO_player () { playerKills++; }

	void _ADD_Death_TO_Freddy () { freddyDeaths++; }
	void _ADD_Death_TO_chica () { chicaDeaths++; }
	void _ADD_Death_TO_bonnie () { bonnieDeaths++; }
	void _ADD_Death_TO_Foxy () { foxyDeaths++; }
	void _ADD_Death_TO_player () { playerDeaths++; }
}
