/*
 * On start, asks the Chartboost binding to cache the "default" interstitial, then one second later
 * shows it only if caching has finished.
 */
using UnityEngine;
using Chartboost;


public class ChartBoostIOS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CatchIntrestial();
	}

    void CatchIntrestial()
    {
        CBBinding.cacheInterstitial("default");
        Invoke("ShowIntrestial", 1);
    }

    void ShowIntrestial()
    {
        if (CBBinding.hasCachedInterstitial("default"))
        {
            CBBinding.showInterstitial("default");
        }
    }

}
