using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The level's interstitial ad: requested when the level starts and shown when it ends.
/// </summary>
public class AD : MonoBehaviour {

	public string interstitialUnitId;

	IGoogleMobileAdsInterstitialClient interstitial;

	public void RequestInterstitial () {
		interstitial = new InterstitialClient ();
		interstitial.CreateInterstitialAd (interstitialUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	/// <summary>
	/// Shows the ad only once it has loaded.
	/// </summary>
	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
	}
}
