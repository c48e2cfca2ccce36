/*
 * Static state and tuning values shared across scenes: the 720x1280 design resolution that MyUtils
 * maps from, score and play counters, the sound flag, per-food time changes, the play thresholds
 * for the rate button and interstitials, and the PlayerPrefs keys these values are saved under.
 */
using UnityEngine;

public class Global : MonoBehaviour {
	public const float DESIGN_SCREEN_WIDTH = 720f;
	public const float DESIGN_SCREEN_HEIGHT = 1280f;

	public static int score;
	public static int bestScore;
	public static bool rateBtnVisible;
	public static int numPlays;
	
	public static bool soundIsOn = true;
	public static int interstitialCounter = 3;

	public const int PIZZA_TIME_CHANGE = 2;
	public const int LEMON_TIME_CHANGE = -3;
	public const int SPOTTED_BANANA_TIME_CHANGE = -2;
	public const int BROWN_BANANA_TIME_CHANGE = -5;
	
	public const int NUM_PLAYS_FOR_RATE = 7;
	public const int NUM_PLAYS_FOR_AD = 3;
	
	// prefs keys
	public const string BEST_SCORE_PREFS_KEY = "best score";
	public const string NUM_PLAYS_PREFS_KEY = "num plays";
	public const string SOUND_IS_ON_PREFS_KEY = "sound is on";
	public const string INTERSTITIAL_COUNTER_PREFS_KEY = "interstitial counter";
}
