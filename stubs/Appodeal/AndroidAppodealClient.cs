// Stand-in for Appodeal's Android ad SDK, which cannot run here: it shows no real ad, it prints that one was shown.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Android
{
    public class AndroidAppodealClient : IAppodealAdsClient
    {
        int initializedTypes;

        public void initialize(string appKey, int adTypes)
        {
            // appKey is ignored, unlike the SDK.
            initializedTypes |= adTypes;
        }

        public bool show(int adTypes)
        {
            bool shown = (initializedTypes & adTypes) != 0;
            if (shown) Debug.Log("interstitial ad shown");
            return shown;
        }
    }
}
