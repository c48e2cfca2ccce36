/*
 * Menu play button. Start places it in the centre, or to the left when the rate button shows and
 * alwaysCenter is off, and picks the sprite for the system language. A click counts the play and
 * shows an interstitial if the shared counter has run down and an ad is loaded. It then saves both
 * counters and loads the game scene.
 */
using UnityEngine;

public class PlayBtnScript : MonoBehaviour {
	public Sprite englishImg;
	public Sprite japaneseImg;

	public Vector3 leftAlignedPosition;
	public Vector3 centeredPosition;

	private GameObject adsObject;
	private AdmobAds adsScript;
	
	public bool alwaysCenter;

	// Use this for initialization
	void Start () {
		transform.position = centeredPosition;

		if (Global.rateBtnVisible && !alwaysCenter) {
			transform.position = leftAlignedPosition;
		}

		adsObject = GameObject.Find("Ads");
		if (adsObject != null) {
			adsScript = adsObject.GetComponent<AdmobAds>();
		}
		else {
			Debug.Log ("Cannot find Ads Object");
		}
		
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			gameObject.GetComponent<SpriteRenderer>().sprite = japaneseImg;
		}
		else {
			gameObject.GetComponent<SpriteRenderer>().sprite = englishImg;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown() {
		Debug.Log("Play button pressed");
		Global.numPlays++;
		Global.interstitialCounter--;
		
		if (Global.numPlays >= Global.NUM_PLAYS_FOR_RATE) {
			Global.rateBtnVisible = true;
		}
		else {
			Global.rateBtnVisible = false;
		}
		
		// The counter starts at 3, so every third play asks for an ad; if none is loaded, it keeps
		// falling below zero and the ad is tried again on the next play or by
		// ShowInterstitialScript.
		if (Global.interstitialCounter <= 0 && adsObject != null) {
			if(adsScript.interstitialLoaded()) {
				Debug.Log ("Showing interstitial from PlayBtn");
				Global.interstitialCounter = Global.NUM_PLAYS_FOR_AD;
				adsScript.showInterstitial();
			}
			else {
				Debug.Log ("Interstitial ad not loaded");
			}
		}
		
		PlayerPrefs.SetInt(Global.NUM_PLAYS_PREFS_KEY, Global.numPlays);
		PlayerPrefs.SetInt(Global.INTERSTITIAL_COUNTER_PREFS_KEY, Global.interstitialCounter);
		Application.LoadLevel("game_scene");
	}
}
