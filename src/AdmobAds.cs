/*
 * Shows Google Mobile Ads banner and interstitial ads and keeps their object alive across scene
 * loads. Start builds a bottom smart banner and the first interstitial, and each load request
 * lists test devices and is tagged child-directed. Once an interstitial is closed, it is destroyed
 * and a new one is requested. Other scripts call the public methods to show or hide ads, and
 * ExitAppScript calls destroyAds before quitting.
 */
using UnityEngine;
using System;



public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The type argument is accepted and not stored.
    /// </summary>
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}


public class AdmobAds : MonoBehaviour {

	GoogleMobileAds.Api.BannerView bannerAd;
	GoogleMobileAds.Api.InterstitialAd interstitialAd;

	// ADMOB TEST DEVICES
	string TEST_DEVICE_SAMSUNG_PHONE = "TEST_DEVICE_ID_PLACEHOLDER_1";
	string TEST_DEVICE_NEXUS_7 = "TEST_DEVICE_ID_PLACEHOLDER_2";
	string TEST_DEVICE_ASUS_10INCH_TABLET = "TEST_DEVICE_ID_PLACEHOLDER_3";
	string TEST_DEVICE_LG_VOLT = "TEST_DEVICE_ID_PLACEHOLDER_4";
	string TEST_DEVICE_HISENSE_SERO7_PRO = "TEST_DEVICE_ID_PLACEHOLDER_5";
	string TEST_DEVICE_WHITE_ROCKCHIP_TABLET = "TEST_DEVICE_ID_PLACEHOLDER_6";


	// AD IDS
	string ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	string ADMOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	void Start () {
		// ExitAppScript finds this object by the name "Ads", so it must survive scene changes.
		DontDestroyOnLoad(gameObject);
		setupBanner ();
		createAndLoadInterstitial ();
	}
	
	void Update () {
		
	}


	
	void setupBanner()
	{
     	// Must run before showBanner or hideBanner is called, because neither checks bannerAd for
     	// null.
     	bannerAd = new GoogleMobileAds.Api.BannerView(ADMOB_BANNER_ID, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
        
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
		.AddTestDevice(GoogleMobileAds.Api.AdRequest.TestDeviceSimulator)
		.AddTestDevice(TEST_DEVICE_SAMSUNG_PHONE)
		.AddTestDevice(TEST_DEVICE_NEXUS_7)
		.AddTestDevice(TEST_DEVICE_ASUS_10INCH_TABLET)
		.AddTestDevice(TEST_DEVICE_LG_VOLT)
		.AddTestDevice(TEST_DEVICE_HISENSE_SERO7_PRO)
		.AddTestDevice(TEST_DEVICE_WHITE_ROCKCHIP_TABLET)
		.TagForChildDirectedTreatment(true)
		.Build ();

  	  
		bannerAd.LoadAd(request);
	}




	private void createAndLoadInterstitial()
	{
	    interstitialAd = new GoogleMobileAds.Api.InterstitialAd(ADMOB_INTERSTITIAL_ID);
        // Each new instance gets its own subscription, so every interstitial created here
        // refreshes itself when closed.
        interstitialAd.AdClosed += handleAdClosed;


		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder()
		.AddTestDevice(GoogleMobileAds.Api.AdRequest.TestDeviceSimulator)
		.AddTestDevice(TEST_DEVICE_SAMSUNG_PHONE)
		.AddTestDevice(TEST_DEVICE_NEXUS_7)
		.AddTestDevice(TEST_DEVICE_ASUS_10INCH_TABLET)
		.AddTestDevice(TEST_DEVICE_LG_VOLT)
		.AddTestDevice(TEST_DEVICE_HISENSE_SERO7_PRO)
		.AddTestDevice(TEST_DEVICE_WHITE_ROCKCHIP_TABLET)
		.TagForChildDirectedTreatment(true)
		.Build ();


		interstitialAd.LoadAd(request);
	}


	void handleAdClosed(object sender, EventArgs args)
	{
		// The closed ad is destroyed and replaced, so a later showInterstitial has a newly
		// requested ad.
		interstitialAd.Destroy();
		createAndLoadInterstitial ();
	}



	public void showInterstitial()
	{
		// Does nothing if loading has not finished; callers can check interstitialLoaded first.
		if (interstitialAd.IsLoaded())
		{
			interstitialAd.Show();
		}
	}



	public bool interstitialLoaded()
	{
		return interstitialAd.IsLoaded ();
	}


	

	public void showBanner()
	{
		bannerAd.Show ();
	}

	public void hideBanner()
	{
		bannerAd.Hide ();
	}






	// Invoke this function when quitting the app.
	public void destroyAds()
	{
		// The null checks let this run even before Start has created the ads.
		if (bannerAd != null)
		{
			bannerAd.Destroy();
		}

		if (interstitialAd != null)
		{
			interstitialAd.Destroy();
		}
	}


}
