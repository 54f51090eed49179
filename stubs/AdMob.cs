// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): an interstitial loads when its unit id
// is set; showing it prints it.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(adUnitId);

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (loaded) Debug.Log("[ad] admob interstitial " + adUnitId);
			loaded = false;
		}
	}
}
