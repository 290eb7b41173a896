/*
 * Supplies the ads client: GetAppodealAdsClient builds a new AndroidAppodealClient on each call,
 * with no check of the running platform.
 */
using AppodealAds.Unity.Android;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        public AppodealAdsClientFactory()
        {
            
        }

        internal static IAppodealAdsClient GetAppodealAdsClient()
        {
            return new AndroidAppodealClient();
        }
    }
}
