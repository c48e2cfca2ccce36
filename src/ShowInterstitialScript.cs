/*
 * On scene start, shows an interstitial if the shared play counter has reached zero and an ad is
 * loaded. It then resets the counter to NUM_PLAYS_FOR_AD and saves it at once. It never lowers the
 * counter; PlayBtnScript does that on each play.
 */
using UnityEngine;

public class ShowInterstitialScript : MonoBehaviour {
	private GameObject adsObject;
	private AdmobAds adsScript;

	// Use this for initialization
	void Start () {
		adsObject = GameObject.Find("Ads");
		if (adsObject != null) {
			adsScript = adsObject.GetComponent<AdmobAds>();
		}
		else {
			Debug.Log ("Cannot find Ads Object");
		}
		
		if (Global.interstitialCounter <= 0 && adsObject != null) {
			if(adsScript.interstitialLoaded()) {
				Debug.Log ("Showing interstitial from ShowInterstitialScript");
				Global.interstitialCounter = Global.NUM_PLAYS_FOR_AD;
				PlayerPrefs.SetInt(Global.INTERSTITIAL_COUNTER_PREFS_KEY, Global.interstitialCounter);
				adsScript.showInterstitial();
			}
			else {
				Debug.Log ("Interstitial ad not loaded");
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
