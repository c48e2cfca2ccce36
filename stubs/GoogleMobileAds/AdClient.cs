// Stand-in for the mobile ad service behind the plug-in: no network. A load completes at once; a
// shown interstitial is printed and reported closed at once; every request prints one line.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		readonly IAdListener listener;
		string ad;
		bool loaded;

		public AdClient(IAdListener listener) {
			this.listener = listener;
		}

		void Print(string what) {
			Console.WriteLine("Ads: " + ad + " " + what);
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
			ad = "banner " + adUnitId + " " + adSize + " " + position;
		}

		public void CreateInterstitialAd(string adUnitId) {
			ad = "interstitial " + adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			Print("loaded");
			if (listener != null) listener.FireAdLoaded();
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void ShowBannerView() {
			Print("shown");
		}

		public void HideBannerView() {
			Print("hidden");
		}

		public void DestroyBannerView() {
			loaded = false;
			Print("destroyed");
		}

		public void ShowInterstitial() {
			loaded = false;
			Print("shown");
			listener.FireAdOpened();
			listener.FireAdClosed();
		}

		public void DestroyInterstitial() {
			loaded = false;
			Print("destroyed");
		}
	}
}
