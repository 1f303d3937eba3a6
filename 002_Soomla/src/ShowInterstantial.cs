/*
 * On start, initializes the StartApp wrapper, shows an ad, then loads another.
 */
using UnityEngine;

public class ShowInterstantial : MonoBehaviour {

	void Start () {

        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.showAd();
        StartApp.StartAppWrapper.loadAd();

	}
}
