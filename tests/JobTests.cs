/*
 * Plays through the game's scenes with tapped screen points and timed waits, with one test for
 * each job a player can start: startup from saved prefs, the menu's buttons and language, play
 * counting and interstitials, sound, the info window, store and share links, quitting, and a
 * round's clock, grid, ripening, taps and game over. Checks read Global, the saved prefs, scene
 * objects and the printed log. Printed() also clears that log, so a call that discards its result
 * marks where the next check's output begins.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, started as a player starts it.
/// </summary>
public class JobTests : GameTest {
	/// <summary>
	/// Every ad line in the log starts with one of these prefixes and ends with the event, such as
	/// loaded, shown, hidden or destroyed.
	/// </summary>
	const string BANNER = "Ads: banner YOUR_ADMOB_BANNER_AD_UNIT_ID SmartBanner Bottom ";
	const string INTERSTITIAL = "Ads: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID ";

	[Fact]
	public void TypedLinesOpenTheMenuPlayARoundAndQuit() {
		// The centre tap starts a round, and the 31 s wait outlasts its 30 s, so show prints the
		// game-over texts with score 0, since nothing was tapped. The assertion also requires the
		// quit to be the last thing printed.
		Program.Run(new StringReader("click 360 640\nwait 31\nshow\nkey escape\nkey escape\nshow\n"));

		string printed = Printed();
		Assert.Contains("text YourScoreText Your Score: 0", printed);
		Assert.EndsWith("Application.Quit\n", printed);
	}

	[Fact]
	public void StartLoadsSavedValuesAndMakesThePersistentObjectsOnce() {
		// Prefs are stored as key=value lines, and Start reads all four values into Global.
		Prefs("best score=12\nnum plays=4\ninterstitial counter=2\nsound is on=1\n");
		Program.Start();

		Assert.Equal(new[] { 12, 4, 2 }, new[] { Global.bestScore, Global.numPlays, Global.interstitialCounter });
		Assert.True(Global.soundIsOn);
		string printed = Printed();
		Assert.Contains(BANNER + "loaded", printed);
		Assert.Contains(INTERSTITIAL + "loaded", printed);
		Assert.Contains("AudioSource BackgroundMusic play music", printed);

		// Going to a round and back reloads the menu, but the persistent objects must not be made
		// twice and the music must not restart.
		Do("click 360 640", "key escape");
		Assert.Single(Object.FindObjectsOfType<AdmobAds>());
		Assert.Single(Object.FindObjectsOfType<SoundManagerScript>());
		Assert.Single(Object.FindObjectsOfType<BackgroundMusicScript>());
		Assert.DoesNotContain("play music", Printed());
	}

	[Fact]
	public void MenuFollowsTheSystemLanguageAndMovesPlayForTheRateButton() {
		// At six plays the menu has no Rate button and Play is centred at x 360. The next round
		// makes it seven, so the menu adds Rate and moves Play left to 230.
		Prefs("num plays=6\n");
		Program.Start();
		Assert.Equal(new[] { "play_en", "more_apps_en", "share_en" }, new[] { SpriteOf("PlayBtn"), SpriteOf("MoreAppsBtn"), SpriteOf("ShareBtn") });
		Assert.Equal(360f, ScreenX("PlayBtn"), 0.01f);
		Assert.Null(GameObject.Find("RateBtn"));

		Do("click 360 640", "key escape");
		Assert.Equal(230f, ScreenX("PlayBtn"), 0.01f);
		Assert.Equal("rate_en", SpriteOf("RateBtn"));

		// Sprite names end in the UI language. Rate stays because the seventh play was saved.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		Program.Start();
		Assert.Equal(new[] { "play_ja", "rate_ja", "more_apps_ja", "share_ja" }, new[] { SpriteOf("PlayBtn"), SpriteOf("RateBtn"), SpriteOf("MoreAppsBtn"), SpriteOf("ShareBtn") });
	}

	[Fact]
	public void PlayCountsSavesAndShowsTheInterstitialOnTheThirdPlay() {
		Program.Start();
		// Pressing Play saves the play count at once, and the counter reads 2 after the first
		// play.
		Do("click 360 640");
		Assert.NotNull(GameObject.Find("GameManager"));
		Assert.Equal(1, PlayerPrefs.GetInt("num plays"));
		Assert.Equal(2, PlayerPrefs.GetInt("interstitial counter"));

		// The interstitial shows only on the third play, after which the counter reads 3.
		Do("key escape", "click 360 640", "key escape");
		Assert.DoesNotContain(INTERSTITIAL + "shown", Printed());
		Do("click 360 640");
		Assert.Contains(INTERSTITIAL + "shown", Printed());
		Assert.Equal(3, PlayerPrefs.GetInt("num plays"));
		Assert.Equal(3, PlayerPrefs.GetInt("interstitial counter"));
	}

	[Fact]
	public void SoundButtonIsSavedPausesTheMusicAndSilencesEffects() {
		Program.Start();
		// The tap at 110 150 is the sound button.
		Do("click 110 150");
		Assert.Contains("AudioSource BackgroundMusic pause music", Printed());
		Assert.Equal("sound_off", SpriteOf("SoundBtn"));

		// The off state is read back on restart, so the music never starts and a tapped food plays
		// no effect. Turning sound on again starts the music and saves 1.
		Program.Start();
		Assert.Equal("sound_off", SpriteOf("SoundBtn"));
		Assert.DoesNotContain("play music", Printed());
		Do("click 360 640");
		Click(Foods()[0].gameObject);
		Do("key escape", "click 110 150");
		string printed = Printed();
		Assert.DoesNotContain("AudioSource SoundManager", printed);
		Assert.Contains("AudioSource BackgroundMusic play music", printed);
		Assert.Equal("sound_on", SpriteOf("SoundBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound is on"));
	}

	[Fact]
	public void InfoWindowOpensInFrontAndCloses() {
		Program.Start();
		Assert.Null(GameObject.Find("InfoWindow"));
		// The tap at 360 500 would be More Apps on the menu, but it opens nothing while the window
		// covers it. The tap at 610 990 closes the window.
		Do("click 610 150");
		Assert.NotNull(GameObject.Find("InfoWindow"));
		Do("click 360 500");
		Assert.DoesNotContain("OpenURL", Printed());
		Do("click 610 990");
		Assert.Null(GameObject.Find("InfoWindow"));
	}

	[Fact]
	public void RateAndMoreAppsOpenTheirStoreAddresses() {
		// Seven plays put Rate at 490 640. The discarded Printed() drops the startup log so that
		// only the two store lines remain.
		Prefs("num plays=7\n");
		Program.Start();
		Printed();
		Do("click 490 640", "click 360 500");
		Assert.Equal("Application.OpenURL market://details?id=com.solvavo.ripebanana\nApplication.OpenURL market://search?q=pub:SolvaVo\n", Printed());
	}

	[Fact]
	public void ShareStartsTheSendIntentWithTheSubjectInTheSystemLanguage() {
		// Only the subject slot {0} changes with the UI language.
		const string INTENT = "com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent[setAction(android.content.Intent.ACTION_SEND), setType(text/plain), putExtra(android.content.Intent.EXTRA_SUBJECT, {0}), putExtra(android.content.Intent.EXTRA_TEXT, http://play.google.com/store/apps/details?id=com.solvavo.ripebanana)])";
		Program.Start();
		Do("click 360 360");
		Assert.Contains(string.Format(INTENT, "Ripe Banana"), Printed());

		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		Program.Start();
		Do("click 360 360");
		Assert.Contains(string.Format(INTENT, "熟したバナナ"), Printed());
	}

	[Fact]
	public void EscapeGoesBackToTheMenuAndThereQuitsWithTheAdsDestroyed() {
		Program.Start();
		// Escape in a round returns to the menu. Escape on the menu destroys both ads before the
		// quit, in that order.
		Do("click 360 640", "key escape");
		Assert.Null(GameObject.Find("GameManager"));
		Assert.NotNull(GameObject.Find("PlayBtn"));
		Printed();

		Do("key escape");
		Assert.Equal(BANNER + "destroyed\n" + INTERSTITIAL + "destroyed\nApplication.Quit\n", Printed());
	}

	[Fact]
	public void RoundCountsDownAndEndsOnGameOver() {
		Program.Start();
		// The clock starts at 30. After 29.9 s the round still runs, and it ends exactly at 30 s.
		Do("click 360 640");
		Assert.Equal(new[] { "0", "30" }, new[] { TextOf("ScoreText"), TextOf("TimeText") });
		Do("wait 10");
		Assert.Equal("20", TextOf("TimeText"));
		Do("wait 19.9");
		Assert.NotNull(GameObject.Find("GameManager"));
		Do("wait 0.1");
		Assert.Null(GameObject.Find("GameManager"));
		Assert.NotNull(GameObject.Find("GameOverScore"));
	}

	[Fact]
	public void GridStartsWithThreeFoodsSpawnsMoreAndBananasRipen() {
		Program.Start();
		Do("click 360 640");
		FoodScript[] first = Foods();
		Assert.Equal(3, first.Length);
		foreach (FoodScript f in first) {
			Vector3 p = Camera.main.WorldToScreenPoint(f.transform.position);
			// 5 columns of 134 px from x 92; 6 rows of 143.1 px and a 16 px gap from y 1038.4
			float col = (p.x - 92f) / 134f;
			// A cell is 134 × 173 / 162 ≈ 143.1 px high, so the first row's centre is at 1110 −
			// 71.55 = 1038.45 and rows step by 159.1. A food at y 879.35 gives row 1.
			float row = (1110f - 134f * 173f / 162f / 2f - p.y) / (134f * 173f / 162f + 16f);
			// Both indices must be whole within 0.001, so a food off a cell centre fails.
			Assert.Equal(System.MathF.Round(col), col, 0.001f);
			Assert.Equal(System.MathF.Round(row), row, 0.001f);
			Assert.InRange(col, 0f, 4f);
			Assert.InRange(row, 0f, 5f);
		}

		// The first spawn comes 2 to 6 s into the round.
		bool spawned = false;
		FoodScript[] before = first;
		// Sixty steps of 0.1 s cover the 6 s. Each step compares with the step before, so a new
		// food is caught whenever it appears.
		for (int i = 0; i < 60; i++) {
			Do("wait 0.1");
			spawned |= Foods().Except(before).Any();
			before = Foods();
		}
		Assert.True(spawned);

		FoodScript banana = first[0];
		// The waits add up to 1, 3, 4.5 and 6 s, and each check must see the stage listed with it.
		// 0.6 s later the banana is gone, with the round only about 12.6 s in.
		banana.setFoodType(FoodScript.FoodType.BANANA_GREEN);
		banana.startEvolving();
		foreach (string step in new[] { "BANANA_GREEN 1", "BANANA_YELLOW 2", "BANANA_SPOTTED 1.5", "BANANA_BROWN 1.5" }) {
			string[] words = step.Split(' ');
			Do("wait " + words[1]);
			Assert.Equal(words[0], banana.getFoodType().ToString());
		}
		Do("wait 0.6");
		Assert.False(banana.gameObject.activeSelf);
	}

	[Fact]
	public void TappedFoodVanishesWithItsScoreOrTimeFloatingScoreParticlesSoundAndMonkey() {
		Program.Start();
		Do("click 360 640");
		// One food is reset for every type. Only the yellow banana scores, so the score ends at 1.
		FoodScript food = Foods()[0];
		Color green = new Color(42f / 255f, 1f, 128f / 255f, 1f);
		Color pink = new Color(1f, 97f / 255f, 171f / 255f, 1f);
		Tap(food, FoodScript.FoodType.BANANA_YELLOW, 1, 0f, "+1", green, "pickup", "StarParticleEmitterPool");
		Tap(food, FoodScript.FoodType.BANANA_BROWN, 0, -5f, "-5", pink, "penalty", null);
		Tap(food, FoodScript.FoodType.LEMON, 0, -3f, "-3", pink, "penalty", null);
		Tap(food, FoodScript.FoodType.BANANA_SPOTTED, 0, -2f, "-2", pink, "penalty", null);
		Tap(food, FoodScript.FoodType.PIZZA, 0, 2f, "+2", green, "pizza", "HeartParticleEmitterPool");
		Tap(food, FoodScript.FoodType.BANANA_GREEN, 0, 0f, null, green, "penalty", null);
		Assert.Equal("1", TextOf("ScoreText"));
	}

	/// <summary>
	/// floating is null when no floating score should appear, and particles is null when neither
	/// emitter should fire.
	/// </summary>
	void Tap(FoodScript food, FoodScript.FoodType type, int score, float time, string floating, Color colour, string sound, string particles) {
		food.setFoodType(type);
		food.startEvolving();
		GameManagerScript game = Find<GameManagerScript>("GameManager");
		int scoreBefore = Global.score;
		float timeBefore = game.timeLeft;
		string[] pools = { "MonkeyPool", "FloatingScorePool", "StarParticleEmitterPool", "HeartParticleEmitterPool" };
		// These snapshots let each pool's newly used objects be found by difference after the tap.
		GameObject[][] before = pools.Select(InUse).ToArray();
		Printed();

		Click(food.gameObject);
		GameObject[][] spawned = pools.Select((pool, i) => InUse(pool).Except(before[i]).ToArray()).ToArray();
		Assert.False(food.gameObject.activeSelf);
		Assert.Equal(score, Global.score - scoreBefore);
		// The click itself takes 2/60 s off the clock on top of the food's own change, so a
		// lemon's expected change is −3 − 0.033 = −3.033.
		Assert.Equal(time - 2f / 60f, game.timeLeft - timeBefore, 0.001f);
		Assert.Equal("AudioSource SoundManager play " + sound + "\n", Printed());
		Assert.Equal(particles == "StarParticleEmitterPool", spawned[2].Length == 1);
		Assert.Equal(particles == "HeartParticleEmitterPool", spawned[3].Length == 1);

		GameObject monkey = Assert.Single(spawned[0]);
		// The monkey sprite is picked by the type's numeric value, and the monkey must rise within
		// 0.1 s.
		Assert.StartsWith((int) type + "_monkey", monkey.GetComponent<SpriteRenderer>().sprite.name);
		float y = monkey.transform.position.y;
		Do("wait 0.1");
		Assert.True(monkey.transform.position.y > y);

		// A green banana shows no floating score, only the penalty sound.
		if (floating == null) {
			Assert.Empty(spawned[1]);
			return;
		}
		Transform canvas = Assert.Single(spawned[1]).transform.Find("FloatingScoreCanvas");
		UnityEngine.UI.Text text = canvas.Find("FloatingScoreText").GetComponent<UnityEngine.UI.Text>();
		Assert.Equal(floating, text.text);
		Assert.Equal(colour, text.color);
		// The banana icon marks score gains and the clock icon marks time changes.
		Assert.Equal(type == FoodScript.FoodType.BANANA_YELLOW, canvas.Find("FloatingScoreBananaImage").gameObject.activeSelf);
		Assert.Equal(type != FoodScript.FoodType.BANANA_YELLOW, canvas.Find("FloatingScoreClockImage").gameObject.activeSelf);
	}

	[Fact]
	public void GameOverShowsTheScoresKeepsTheBestAndShowsADueInterstitial() {
		// Seven plays put Play at 230 640 beside Rate. Two yellow bananas then beat the saved best
		// of 1.
		Prefs("best score=1\nnum plays=7\n");
		Program.Start();
		Do("click 230 640");
		FoodScript food = Foods()[0];
		for (int i = 0; i < 2; i++) {
			food.setFoodType(FoodScript.FoodType.BANANA_YELLOW);
			food.startEvolving();
			Click(food.gameObject);
		}
		// An ad that fell due but was not loaded when Play was pressed.
		Global.interstitialCounter = 0;
		Printed();
		// At game over the new best is shown and saved, the due ad shows, the counter reads 3, and
		// Play is centred.
		Do("wait 30");
		Assert.Equal(new[] { "Your Score: 2", "Best Score: 2" }, new[] { TextOf("YourScoreText"), TextOf("BestScoreText") });
		Assert.Equal(2, PlayerPrefs.GetInt("best score"));
		Assert.Contains(INTERSTITIAL + "shown", Printed());
		Assert.Equal(3, PlayerPrefs.GetInt("interstitial counter"));
		Assert.Equal(360f, ScreenX("PlayBtn"), 0.01f);

		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		// The second round, played in Japanese, scores 0, so the best stays 2.
		Do("click 360 400", "wait 30");
		Assert.Equal(new[] { "君の得点 0", "最高点 2" }, new[] { TextOf("YourScoreText"), TextOf("BestScoreText") });
		Assert.Equal(2, PlayerPrefs.GetInt("best score"));
	}

	[Fact]
	public void AdsReplaceEachClosedInterstitialAndAreDestroyedTogether() {
		Program.Start();
		AdmobAds ads = Find<AdmobAds>("Ads");
		Printed();
		// Closing an interstitial destroys it and loads a new one, so one is loaded afterwards.
		// destroyAds leaves none loaded.
		ads.showBanner();
		ads.hideBanner();
		ads.showInterstitial();
		Assert.Equal(BANNER + "shown\n" + BANNER + "hidden\n" + INTERSTITIAL + "shown\n" + INTERSTITIAL + "destroyed\n" + INTERSTITIAL + "loaded\n", Printed());
		Assert.True(ads.interstitialLoaded());

		ads.destroyAds();
		Assert.Equal(BANNER + "destroyed\n" + INTERSTITIAL + "destroyed\n", Printed());
		Assert.False(ads.interstitialLoaded());
	}
}
