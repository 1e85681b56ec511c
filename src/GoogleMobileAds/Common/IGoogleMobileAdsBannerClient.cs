/*
 * Platform banner contract: create a view from a unit id, size and position, then load requests
 * into it, show, hide and destroy it.
 */
namespace GoogleMobileAds.Common
{
    #region Unity


    using GoogleMobileAds.Api;

    #endregion

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
