/*
 * Holds five objective flags that the trigger scripts set. While a flag is true, OnGUI draws its
 * matching texture over the whole screen and starts a coroutine that later clears that flag.
 * Objectives 4 and 5 clear after two seconds, while objectivedis clears flags 1 to 4 one by one,
 * three seconds apart. OnGUI runs every frame, sometimes more than once, so a new coroutine starts
 * on each call for as long as the flag holds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObjectiveManager : MonoBehaviour {
    public bool objective1;
    public bool objective2;
    public bool objective3;
    public bool objective4;
    public bool objective5;
    public Texture texture1;
    public Texture texture2;
    public Texture texture3;
    public Texture texture4;
    public Texture texture5;
    /// <summary>
    /// Each flag is checked on its own, so if several are true, several textures are drawn, with
    /// later ones on top.
    /// </summary>
    public virtual void OnGUI() {
        if(objective1)
        {
            		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture1);
                    			StartCoroutine(objectivedis());
        }
        if(objective2)
        {
            		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture2);
                    			StartCoroutine(objectivedis());
        }
        if(objective3)
        {
            		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture3);
                    			StartCoroutine(objectivedis());
        }
        if(objective4)
        {
            		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture4);
            		StartCoroutine(objectiive4());
        }
        if(objective5)
        {
            		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture5);
            		StartCoroutine(objectiive5());
        }
    }
    /// <summary>
    /// Clears the flags in a fixed order, whichever flag started it: objective1 at 3 s, objective2
    /// at 6 s, objective3 at 9 s and objective4 at 12 s. For example, objective3 stays on screen
    /// about nine seconds after its first draw.
    /// </summary>
    public virtual IEnumerator objectivedis() {
        yield return new WaitForSeconds(3);
        objective1 = false;
        yield return new WaitForSeconds(3);
        objective2 = false;
        yield return new WaitForSeconds(3);
        objective3 = false;
        yield return new WaitForSeconds(3);
        objective4 = false;
    }
    public virtual IEnumerator objectiive5() {
        yield return new WaitForSeconds(2);
        objective5 = false;
    }
    /// <summary>
    /// Many overlapping copies can be running, so the earliest one clears the flag two seconds
    /// after the first draw.
    /// </summary>
    public virtual IEnumerator objectiive4() {
        yield return new WaitForSeconds(2);
        objective4 = false;
    }
}
