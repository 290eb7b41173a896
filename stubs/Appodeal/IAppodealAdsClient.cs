// Stand-in for Appodeal's Unity plugin (its client interface): only the members this game calls.
namespace AppodealAds.Unity.Common
{
    public interface IAppodealAdsClient
    {
        void initialize(string appKey, int adTypes);

        bool show(int adTypes);
    }
}
