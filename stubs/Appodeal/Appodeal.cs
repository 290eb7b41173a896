// Stand-in for Appodeal's Unity plugin API, the class a Unity game calls: only the members this game calls.
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;

        static IAppodealAdsClient client;

        static IAppodealAdsClient getInstance()
        {
            return client ?? (client = AppodealAdsClientFactory.GetAppodealAdsClient());
        }

        public static void initialize(string appKey, int adTypes)
        {
            getInstance().initialize(appKey, adTypes);
        }

        public static bool show(int adTypes)
        {
            return getInstance().show(adTypes);
        }
    }
}
