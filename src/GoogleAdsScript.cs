using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests and shows the interstitial ad of adUnitId.
/// </summary>
public class GoogleAdsScript : MonoBehaviour
{
	public string adUnitId;

	private InterstitialAd interstitial;

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
