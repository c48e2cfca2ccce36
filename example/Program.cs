using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, starts on main_menu and turns typed lines into taps, keys
/// and time on a 720x1280 screen, printing what is on screen for "show".
/// </summary>
public static class Program {
	const float FRAME_TIME = 1f / 60f;

	static bool quit;

	static Program() {
		Application.quitting += () => quit = true;
		SceneManager.builders["main_menu"] = Scenes.MainMenu;
		SceneManager.builders["game_scene"] = Scenes.GameScene;
		SceneManager.builders["game_over"] = Scenes.GameOver;
	}

	public static void Main() {
		Run(Console.In);
	}

	/// <summary>
	/// Plays the typed lines until the input ends or the game quits.
	/// </summary>
	public static void Run(TextReader input) {
		Start();
		string line;
		while (!quit && (line = input.ReadLine()) != null) {
			Do(line);
		}
	}

	public static void Start() {
		quit = false;
		Engine.Start("main_menu");
	}

	/// <summary>
	/// One typed line: "click X Y" (screen pixels, origin bottom-left), "key escape", "wait S" or
	/// "show". A click or key is held for one frame and released in the next.
	/// </summary>
	public static void Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click" && words.Length == 3) {
			Press(new Vector3(Number(words[1]), Number(words[2]), 0f), null);
		}
		else if (command == "key" && words.Length == 2 && words[1] == "escape") {
			Press(null, KeyCode.Escape);
		}
		else if (command == "wait" && words.Length == 2) {
			int frames = (int) Math.Round(Number(words[1]) / FRAME_TIME);
			for (int i = 0; i < frames && !quit; i++) {
				Engine.Frame(FRAME_TIME);
			}
		}
		else if (command == "show") {
			Show();
		}
		else {
			Console.WriteLine("commands: click X Y, key escape, wait S, show");
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Press(Vector3? touch, KeyCode? key) {
		Engine.Frame(FRAME_TIME, touch, key);
		if (!quit) {
			Engine.Frame(FRAME_TIME);
		}
	}

	static void Show() {
		Camera camera = Camera.main;
		foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()) {
			if (r.sprite != null) {
				Vector3 min = camera.WorldToScreenPoint(r.bounds.min);
				Vector3 max = camera.WorldToScreenPoint(r.bounds.max);
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sprite {0} {1} at {2:0},{3:0} size {4:0}x{5:0}", r.gameObject.name, r.sprite.name, (min.x + max.x) / 2f, (min.y + max.y) / 2f, max.x - min.x, max.y - min.y));
			}
		}
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) {
			Console.WriteLine("text " + t.gameObject.name + " " + t.text);
		}
	}
}
