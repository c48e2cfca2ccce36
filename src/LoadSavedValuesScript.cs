/*
 * Copies saved preferences into Global during Awake, before other objects' Start methods in the
 * scene read them. Missing keys give a best score and play count of 0, an interstitial counter of
 * NUM_PLAYS_FOR_AD and sound on, and the rate button shows once seven plays are stored.
 */
using UnityEngine;

public class LoadSavedValuesScript : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		Global.bestScore = PlayerPrefs.GetInt(Global.BEST_SCORE_PREFS_KEY);
		Global.numPlays = PlayerPrefs.GetInt(Global.NUM_PLAYS_PREFS_KEY);
		Global.interstitialCounter = PlayerPrefs.GetInt(Global.INTERSTITIAL_COUNTER_PREFS_KEY, Global.NUM_PLAYS_FOR_AD);
		
		if (Global.numPlays >= Global.NUM_PLAYS_FOR_RATE) {
			Global.rateBtnVisible = true;
		}
		else {
			Global.rateBtnVisible = false;
		}
		
		int soundNum = PlayerPrefs.GetInt(Global.SOUND_IS_ON_PREFS_KEY, 1);
		if (soundNum == 1) {
			Global.soundIsOn = true;
		}
		else {
			Global.soundIsOn = false;
		}
	}

	void Start() {}
	
	// Update is called once per frame
	void Update() {}
}
