/*
 * Initializes Appodeal interstitials with appKey on Awake; ShowAd then shows one interstitial.
 */
using AppodealAds.Unity.Api;
using UnityEngine;

public class Admanager : MonoBehaviour
{

    public string appKey;

    private void Awake()
    {
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL);
    }

    public void ShowAd()
    {
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

}
