using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Represents the ad client for banner ads.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// The view is created first, then LoadAd fills it; Show and Hide change only its
        /// visibility.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    /// <summary>
    /// Represents the ad client for interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// The ad unit id is given at creation.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Showing is expected only after IsLoaded returns true.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        /// <summary>
        /// Releases the native ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
