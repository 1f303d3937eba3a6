/*
 * Keeps per-character tallies for kills and deaths. Each kill coroutine turns on the plus overlay
 * in a child of the tagged character for two seconds, then adds 5 to that character's static score
 * counter. The five base-character coroutines also forward a kill message to smGO. The death
 * methods forward a death message and subtract 5 at once. Several tags share one counter: TFreddy
 * goes to freddyint, TChica and WChica to chicaint, TBonnie and WBonnie to bonnieint, WFox to
 * foxyint, and Mangle and OMangle to mangleint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Score : MonoBehaviour {

/// <summary>
/// Receives the kill and death messages; SendMessage matches method names exactly, so receiving
/// methods must use the casing written in these strings (Freddy, chica, bonnie, Foxy, player).
/// </summary>
public GameObject smGO;
private ScoreManager sm;

private IEnumerator FreddyScore()
{
	// This SendMessage uses the default option, which logs an error if no component on smGO has a
	// method with this name.
	smGO.SendMessage("_ADD_KILL_TO_Freddy");
	
	// FindGameObjectWithTag returns one active object with the tag, and the lookup is repeated
	// after the wait rather than cached.
	GameObject.FindGameObjectWithTag("Freddy").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindGameObjectWithTag("Freddy").GetComponentInChildren<plus>().enabled = false;
	// The 5 points are added only after the 2-second wait, so a score of 10 still reads 10 while
	// the overlay shows and becomes 15 when it goes off.
	freddyint.score = freddyint.score+5;
}

private IEnumerator ChicaScore()
{	
	smGO.SendMessage("_ADD_KILL_TO_chica");
	GameObject.FindGameObjectWithTag("Chica").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);	
	GameObject.FindGameObjectWithTag("Chica").GetComponentInChildren<plus>().enabled = false;
	chicaint.score = chicaint.score+5;
}

private IEnumerator BonnieScore()
{
	smGO.SendMessage("_ADD_KILL_TO_bonnie");
	GameObject.FindGameObjectWithTag("Bonnie").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindGameObjectWithTag("Bonnie").GetComponentInChildren<plus>().enabled = false;
	bonnieint.score = bonnieint.score+5;
}


private IEnumerator FoxyScore()
{
	smGO.SendMessage("_ADD_KILL_TO_Foxy");
	GameObject.FindGameObjectWithTag("Foxy").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindGameObjectWithTag("Foxy").GetComponentInChildren<plus>().enabled = false;
	foxyint.score = foxyint.score+5;
}

private IEnumerator PlayerScore()
{
	smGO.SendMessage("_ADD_KILL_TO_player");
	GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<plus>().enabled = false;
	playerint.score = playerint.score+5;
}

private IEnumerator TFreddyScore()
{
	
	// Unlike the base characters, the toy, withered and other variants send no kill message to
	// smGO; they only show the overlay and add to a shared counter.
	GameObject.FindWithTag("TFreddy").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("TFreddy").GetComponentInChildren<plus>().enabled = false;
	freddyint.score = freddyint.score+5;
}

private IEnumerator TChicaScore()
{	
	GameObject.FindWithTag("TChica").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);	
	GameObject.FindWithTag("TChica").GetComponentInChildren<plus>().enabled = false;
	chicaint.score = chicaint.score+5;
}

private IEnumerator TBonnieScore()
{
	
	GameObject.FindWithTag("TBonnie").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("TBonnie").GetComponentInChildren<plus>().enabled = false;
	bonnieint.score = bonnieint.score+5;
}




private IEnumerator WFoxScore()
{
	
	GameObject.FindWithTag("WFox").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("WFox").GetComponentInChildren<plus>().enabled = false;
	foxyint.score = foxyint.score+5;
}

private IEnumerator WBonnieScore()
{
	
	GameObject.FindWithTag("WBonnie").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("WBonnie").GetComponentInChildren<plus>().enabled = false;
	bonnieint.score = bonnieint.score+5;
}

private IEnumerator WChicaScore()
{
	
	GameObject.FindWithTag("WChica").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("WChica").GetComponentInChildren<plus>().enabled = false;
	chicaint.score = chicaint.score+5;
}










private IEnumerator MarionetteScore()
{
	
	GameObject.FindWithTag("Marionette").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("Marionette").GetComponentInChildren<plus>().enabled = false;
	marionetteint.score = marionetteint.score+5;
}

private IEnumerator MangleScore()
{
	
	GameObject.FindWithTag("Mangle").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("Mangle").GetComponentInChildren<plus>().enabled = false;
	mangleint.score = mangleint.score+5;
}

private IEnumerator OMangleScore()
{
	
	GameObject.FindWithTag("OMangle").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("OMangle").GetComponentInChildren<plus>().enabled = false;
	// OMangle also feeds mangleint, so kills by Mangle and OMangle are counted together.
	mangleint.score = mangleint.score+5;
}


private IEnumerator BBScore()
{
	
	GameObject.FindWithTag("BB").GetComponentInChildren<plus>().enabled = true;
	yield return new WaitForSeconds (2.0f);
	GameObject.FindWithTag("BB").GetComponentInChildren<plus>().enabled = false;
	bbint.score = bbint.score+5;
}










/// <summary>
/// Only this death handler is public; the other death methods are private but can still be reached
/// by name through SendMessage.
/// </summary>
public void FreddyDeath()
{
	smGO.SendMessage("_ADD_Death_TO_Freddy");
	// The penalty applies immediately, while a kill's +5 waits two seconds: from a score of 10, a
	// kill and then this death within those two seconds reads 5, then 10.
	freddyint.score = freddyint.score-5;
}


void ChicaDeath()
{
	smGO.SendMessage("_ADD_Death_TO_chica");
	chicaint.score = chicaint.score-5;
}

void BonnieDeath()
{
	smGO.SendMessage("_ADD_Death_TO_bonnie");
	bonnieint.score = bonnieint.score-5;
}


void FoxyDeath()
{
	smGO.SendMessage("_ADD_Death_TO_Foxy");
	foxyint.score = foxyint.score-5;
}

void PlayerDeath()
{
	smGO.SendMessage("_ADD_Death_TO_player");
	playerint.score = playerint.score-5;
}

void Update () {




}
}
