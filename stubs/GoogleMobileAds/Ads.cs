// Stand-in for the Google Mobile Ads plug-in: the classes that the plug-in's interfaces and the game
// call. No ad is fetched; a loaded interstitial's Show only logs that it was shown.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() => loaded;
        public void Show() => UnityEngine.Debug.Log("Interstitial shown: " + adUnitId);
        public void Destroy() { loaded = false; }
    }
}
