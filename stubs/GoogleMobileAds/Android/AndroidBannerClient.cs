/*
 * Part of the stand-in for the mobile ads plugin and its network: a banner that loads at once and
 * tells the listener. No network is called and nothing is drawn.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
        }

        public void HideBannerView()
        {
        }

        public void DestroyBannerView()
        {
        }
    }
}
