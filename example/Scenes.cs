/*
 * Builds each of the three scenes in code when SceneManager loads its name. Every builder first
 * makes the main camera, then plain objects and scripts, with sprites placed by At from screen
 * pixels to world units. Objects handed to Engine.Prefab or Pool are taken back out of the scene,
 * children included, so they get no Awake, Start or Update and serve only as originals for copies.
 * Parent links decide which Transform.Find paths reach a child and what goes inactive with its
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes, set up in code in place of the editor's scene files: only the objects, names,
/// components, prefabs and inspector values that the scripts use, with blank sprites. Places are in
/// screen pixels of the 720x1280 screen, origin bottom-left; a nearer z is in front.
/// </summary>
public static class Scenes {
	// Food and monkey art is 162 px wide; the grid's elements are 134 design units wide.
	const float FOOD_SCALE = 134f / 162f;

	public static void MainMenu() {
		MainCamera();
		new GameObject("SavedValues").AddComponent<LoadSavedValuesScript>();

		InstantiateOnceScript once = new GameObject("InstantiateOnce").AddComponent<InstantiateOnceScript>();
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<AdmobAds>();
		// Engine.Prefab removes Ads from the scene right after it is built, so only copies made
		// from adsPrefab take part; the sound manager and music below go the same way.
		once.adsPrefab = Engine.Prefab(ads);
		GameObject soundManager = new GameObject("SoundManager");
		soundManager.AddComponent<AudioSource>();
		soundManager.AddComponent<SoundManagerScript>().mSounds = new AudioClip[] { new AudioClip("pickup"), new AudioClip("pizza"), new AudioClip("penalty") };
		once.soundManagerPrefab = Engine.Prefab(soundManager);
		GameObject music = new GameObject("BackgroundMusic");
		music.AddComponent<AudioSource>().clip = new AudioClip("music");
		music.AddComponent<BackgroundMusicScript>();
		once.backgroundMusicPrefab = Engine.Prefab(music);

		new GameObject("ExitApp").AddComponent<ExitAppScript>();
		// On this row RateBtn covers screen x 370–610, the left-aligned play button 110–350, and
		// the centred one would cover 240–480.
		PlayButton(640f, false);
		RateBtnScript rate = Put("RateBtn", 490f, 640f, 0f, new Sprite("rate_en", 240f, 100f)).AddComponent<RateBtnScript>();
		rate.englishImg = rate.GetComponent<SpriteRenderer>().sprite;
		rate.japaneseImg = new Sprite("rate_ja", 240f, 100f);
		MoreAppsBtnScript moreApps = Put("MoreAppsBtn", 360f, 500f, 0f, new Sprite("more_apps_en", 240f, 100f)).AddComponent<MoreAppsBtnScript>();
		moreApps.englishImg = moreApps.GetComponent<SpriteRenderer>().sprite;
		moreApps.japaneseImg = new Sprite("more_apps_ja", 240f, 100f);
		ShareAppBtnScript share = Put("ShareBtn", 360f, 360f, 0f, new Sprite("share_en", 240f, 100f)).AddComponent<ShareAppBtnScript>();
		share.englishImg = share.GetComponent<SpriteRenderer>().sprite;
		share.japaneseImg = new Sprite("share_ja", 240f, 100f);
		SoundButtonScript sound = Put("SoundBtn", 110f, 150f, 0f, new Sprite("sound_on", 100f, 100f)).AddComponent<SoundButtonScript>();
		sound.onButton = sound.GetComponent<SpriteRenderer>().sprite;
		sound.offButton = new Sprite("sound_off", 100f, 100f);

		// Made before the window, so its Start finds the window before HideOnStart hides it.
		Put("InfoBtn", 610f, 150f, 0f, new Sprite("info", 100f, 100f)).AddComponent<InfoBtnScript>();
		// At z -1 the window is nearer the camera (z -10) than the buttons at 0, so Engine.Frame's
		// hit test gives an overlapping touch to the window; the close button at -2 beats both.
		GameObject window = Put("InfoWindow", 360f, 640f, -1f, new Sprite("info_window", 600f, 800f));
		window.AddComponent<HideOnStart>();
		GameObject close = Put("CloseBtn", 610f, 990f, -2f, new Sprite("close", 80f, 80f));
		// As a child, the close button is inactive whenever the window is, so taps and
		// FindObjectsOfType skip it then.
		close.transform.parent = window.transform;
		// Parenting keeps the local position Put set, which would move the button to z -3. This
		// turns At(610, 990, -2), which is (2.5, 3.5, -2), into (2.5, 3.5, -1) relative to the
		// window at (0, 0, -1).
		close.transform.localPosition = At(610f, 990f, -2f) - window.transform.position;
		close.AddComponent<CloseInfoWindow>();
	}

	public static void GameScene() {
		MainCamera();
		new GameObject("GameManager").AddComponent<GameManagerScript>();
		// These carry only a Text and no renderer, so "show" lists them as text and taps never
		// reach them.
		new GameObject("ScoreText").AddComponent<Text>();
		new GameObject("TimeText").AddComponent<Text>();

		GameObject monkey = new GameObject("Monkey");
		// With no sprite set, the hit test passes over copies of this prefab until a script gives
		// them one.
		monkey.AddComponent<SpriteRenderer>();
		monkey.AddComponent<MonkeyScript>().spriteScale = FOOD_SCALE;
		Pool("MonkeyPool", "monkey", monkey);

		GameObject floatingScore = new GameObject("FloatingScore");
		floatingScore.AddComponent<FloatingScoreScript>();
		// The nesting gives Transform.Find paths such as FloatingScoreCanvas/FloatingScoreText
		// from the FloatingScore object.
		Transform canvas = Child(floatingScore.transform, "FloatingScoreCanvas");
		Child(canvas, "FloatingScoreBananaImage").gameObject.AddComponent<CanvasRenderer>();
		Child(canvas, "FloatingScoreClockImage").gameObject.AddComponent<CanvasRenderer>();
		GameObject scoreText = Child(canvas, "FloatingScoreText").gameObject;
		scoreText.AddComponent<CanvasRenderer>();
		scoreText.AddComponent<Text>();
		Pool("FloatingScorePool", "floating score", floatingScore);

		Pool("StarParticleEmitterPool", "star", Emitter("StarParticleEmitter"));
		Pool("HeartParticleEmitterPool", "heart", Emitter("HeartParticleEmitter"));

		GameObject food = new GameObject("Food");
		food.AddComponent<SpriteRenderer>();
		food.AddComponent<FoodScript>().spriteScale = FOOD_SCALE;
		new GameObject("FoodArray").AddComponent<FoodArrayScript>().prefabElement = Engine.Prefab(food);

		new GameObject("GoToMainMenu").AddComponent<GoToMainMenu>();
	}

	public static void GameOver() {
		MainCamera();
		GameObject scores = new GameObject("GameOverScore");
		scores.AddComponent<GameOverScoreScript>();
		Child(scores.transform, "YourScoreText").gameObject.AddComponent<Text>();
		Child(scores.transform, "BestScoreText").gameObject.AddComponent<Text>();
		new GameObject("ShowInterstitial").AddComponent<ShowInterstitialScript>();
		new GameObject("GoToMainMenu").AddComponent<GoToMainMenu>();
		PlayButton(400f, true);
	}

	/// <summary>
	/// 2 × 6.4 / 1280 gives 0.01 world units per pixel, the scale At assumes, and the 720-pixel
	/// width spans x -3.6 to 3.6.
	/// </summary>
	static void MainCamera() {
		Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.pixelWidth = 720;
		camera.pixelHeight = 1280;
		camera.orthographicSize = 6.4f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
	}

	// The camera shows 100 screen pixels per world unit, centred on the world's origin.
	static Vector3 At(float x, float y, float z) {
		// For example, (610, 150) becomes (2.5, -4.9), and z is unchanged.
		return new Vector3((x - 360f) / 100f, (y - 640f) / 100f, z);
	}

	/// <summary>
	/// At 100 pixels per unit and scale 1, a 240 by 100 sprite covers exactly 240 by 100 screen
	/// pixels centred on (x, y).
	/// </summary>
	static GameObject Put(string name, float x, float y, float z, Sprite sprite) {
		GameObject go = new GameObject(name);
		go.transform.position = At(x, y, z);
		go.AddComponent<SpriteRenderer>().sprite = sprite;
		return go;
	}

	static void PlayButton(float y, bool alwaysCenter) {
		PlayBtnScript play = Put("PlayBtn", 360f, y, 0f, new Sprite("play_en", 240f, 100f)).AddComponent<PlayBtnScript>();
		play.englishImg = play.GetComponent<SpriteRenderer>().sprite;
		play.japaneseImg = new Sprite("play_ja", 240f, 100f);
		play.centeredPosition = At(360f, y, 0f);
		play.leftAlignedPosition = At(230f, y, 0f);
		play.alwaysCenter = alwaysCenter;
	}

	static Transform Child(Transform parent, string name) {
		Transform child = new GameObject(name).transform;
		child.parent = parent;
		return child;
	}

	static void Pool(string name, string logTag, GameObject prefab) {
		ObjectPoolScript pool = new GameObject(name).AddComponent<ObjectPoolScript>();
		pool.logTag = logTag;
		pool.pooledObject = Engine.Prefab(prefab);
	}

	static GameObject Emitter(string name) {
		GameObject emitter = new GameObject(name);
		emitter.AddComponent<ParticleSystem>().duration = 1f;
		emitter.AddComponent<Renderer>();
		emitter.AddComponent<ParticleEmitterScript>();
		emitter.AddComponent<ParticleSystemSortingLayer>();
		return emitter;
	}
}
