using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays through the example's own scenes and input, with a prefs file of its own,
/// reading the game's state and what the stand-ins print.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest() {
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	protected static void Prefs(string lines) {
		File.WriteAllText(PlayerPrefs.path, lines);
	}

	protected static void Do(params string[] lines) {
		foreach (string line in lines) Program.Do(line);
	}

	protected static void Click(GameObject go) {
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Program.Do(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y));
	}

	/// <summary>
	/// What the stand-ins printed since the last call.
	/// </summary>
	protected string Printed() {
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static T Find<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string TextOf(string name) {
		return Find<Text>(name).text;
	}

	protected static string SpriteOf(string name) {
		return Find<SpriteRenderer>(name).sprite.name;
	}

	protected static float ScreenX(string name) {
		return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position).x;
	}

	protected static FoodScript[] Foods() {
		return UnityEngine.Object.FindObjectsOfType<FoodScript>();
	}

	/// <summary>
	/// The objects of a pool that are in use.
	/// </summary>
	protected static GameObject[] InUse(string pool) {
		return Find<ObjectPoolScript>(pool).pooledObjects.Where(go => go.activeInHierarchy).ToArray();
	}
}
