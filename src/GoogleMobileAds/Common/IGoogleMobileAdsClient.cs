using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for Google banner ad functionality, spinned off from IAdQueryable in order to accomodate
    // mediation scenarios.
    interface IGoogleMobileAdsBannerClient
    {
        // Creates a single banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a single ad.
        void LoadAd(AdRequest request);

        // Displays the single banner ad.
        void ShowBannerView();

        // Hides the single banner ad.
        void HideBannerView();

        // Destroys banner ad.
        void DestroyBannerView();
    };

    // Interface for Google interstitial functionality.
    interface IGoogleMobileAdsInterstitialClient
    {
        // Create an interstitial ad.
        void CreateInterstitialAd(string adUnitId);
    
        // Loads an interstitial ad.
        void LoadAd(AdRequest request);
        
        // Checks if an interstitial ad has been loaded.
        bool IsLoaded();

        // Shows an interstitial ad.
        void ShowInterstitial();

        // Destroys an interstitial ad.
        void DestroyInterstitial();
    };
}
