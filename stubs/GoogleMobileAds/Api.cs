// Stand-in for the mobile ads plug-in's API (GoogleMobileAds.Api): BannerView and InterstitialAd go
// through the vendored client interfaces to the stand-in ad service in AdClient.cs.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

		readonly string name;

		AdSize(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			/// <summary>
			/// These builder calls keep nothing, and Build returns an empty request. The plug-in's
			/// builder records the test device and the child-directed flag in the request.
			/// </summary>
			public Builder AddTestDevice(string deviceId) {
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) {
				return this;
			}

			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		readonly IGoogleMobileAdsBannerClient client = new AdClient(null);

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) {
			client.LoadAd(request);
		}

		public void Show() {
			client.ShowBannerView();
		}

		public void Hide() {
			client.HideBannerView();
		}

		public void Destroy() {
			client.DestroyBannerView();
		}
	}

	/// <summary>
	/// Gets the client's events through IAdListener; AdClosed is the one the game handles.
	/// </summary>
	public class InterstitialAd : IAdListener {
		readonly IGoogleMobileAdsInterstitialClient client;

		public event EventHandler<EventArgs> AdClosed;

		/// <summary>
		/// Only AdClosed is exposed as an event here. The plug-in's InterstitialAd also raises
		/// loaded, failed, opened and left-application events.
		/// </summary>
		public InterstitialAd(string adUnitId) {
			client = new AdClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) {
			client.LoadAd(request);
		}

		public bool IsLoaded() {
			return client.IsLoaded();
		}

		public void Show() {
			client.ShowInterstitial();
		}

		public void Destroy() {
			client.DestroyInterstitial();
		}

		void IAdListener.FireAdLoaded() {
		}

		void IAdListener.FireAdFailedToLoad(string message) {
		}

		void IAdListener.FireAdOpened() {
		}

		void IAdListener.FireAdClosing() {
		}

		void IAdListener.FireAdClosed() {
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}

		void IAdListener.FireAdLeftApplication() {
		}
	}
}
