namespace GoogleMobileAds.Common
{
    // Interfaces for client communication. Mediation support requires the underlying mobile ads SDKs
    // to dispatch structured data to the Plugin. Since there will not be a general way to do this from
    // the mobile SDKs, we will have to define interfaces which the client can use to communicate events
    // to the plugin.
    interface IAdListener
    {
        // Called when an Ad is loaded.
        void FireAdLoaded();

        // Called when an ad load fails.
        void FireAdFailedToLoad(string message);
   
        // Called when ad begins to cover the entire application.
        void FireAdOpened();

        // Called right before ad closes covering the entire application.
        void FireAdClosing();

        // Called when ad stops covering the entire application.
        void FireAdClosed();

        // Called when an ad has causes the user to exit the application.
        // e.g. exit to Google Play or a clickthrough.
        void FireAdLeftApplication();
    };
}
