using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is implemented by any class that handles events raised by the Google Mobile
    /// Ads plugin.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Each event of the ad's life cycle has its own callback.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Carries the failure reason as text.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
