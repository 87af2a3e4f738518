/*
 * Part of the stand-in for the mobile ads plugin and its network: an ad loads at once and tells the
 * listener; showing it prints "interstitial ad shown". No network is called.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            loaded = false;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("interstitial ad shown");
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
