/*
 * After 80 s, hides tbonnie. If thatlight is off, tbonnie2 crawls in and its hitter is enabled 5.5
 * s later. Scene "3" loads 20 s after the check, about 100 s in, or 105.5 s with the crawl.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class WaitBonnie : MonoBehaviour
{
    public GameObject tbonnie;
    public GameObject tbonnie2;
    public GameObject tbbonnie2hitter;
    public GameObject thatlight;
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(80);
        tbonnie.active = false;
        if (!thatlight.active)
        {
            tbonnie2.active = true;
            tbonnie2.GetComponent<Animation>().Play("BonnieCrawl");
            yield return new WaitForSeconds(5.5F);
            tbbonnie2hitter.active = true;
        }
        else
            tbonnie2.active = false;
        yield return new WaitForSeconds(20);
        Application.LoadLevel("3");

    }
}
