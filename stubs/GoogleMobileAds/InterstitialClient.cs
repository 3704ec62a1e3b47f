// Stand-in for the ad SDK's platform interstitial client (ads are not rebuilt): no network; an ad
// is loaded once LoadAd is called, and showing it prints one line and uses it up.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Engine.Print("ad: interstitial " + adUnitId + " shown");
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
