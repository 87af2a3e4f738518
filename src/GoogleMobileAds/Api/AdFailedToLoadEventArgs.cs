using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents event arguments for the event fired when an interstitial ad failed
    /// to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// The message summarizing the cause of the error.
        /// </summary>
        public string Message { get; set; }
    }
}
