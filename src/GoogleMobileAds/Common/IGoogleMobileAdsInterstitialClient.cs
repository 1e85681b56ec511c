/*
 * Platform interstitial contract: create from a unit id, load a request, query IsLoaded, show it,
 * and destroy it.
 */
namespace GoogleMobileAds.Common
{
    #region Unity


    using GoogleMobileAds.Api;

    #endregion

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
