// Stand-in for the game engine (UnityEngine): the device parts. Time and input come from the host's
// frames; audio, OpenURL, Quit and the Android bridge print one line of what they are asked;
// PlayerPrefs keeps key=value lines in a file; Resources reads the placeholder PNGs.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		static bool touched;
		static KeyCode? heldKey;

		public static Vector3 mousePosition { get; private set; }

		internal static void Set(Vector3? touch, KeyCode? key) {
			touched = touch != null;
			if (touched) mousePosition = touch.Value;
			heldKey = key;
		}

		public static bool GetKey(KeyCode key) {
			return heldKey == key;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && touched;
		}
	}

	public enum SystemLanguage {
		English,
		Japanese,
		Unknown
	}

	public static class Application {
		/// <summary>
		/// Raised by Quit, so the host stops.
		/// </summary>
		public static event Action quitting;

		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "en":
					return SystemLanguage.English;
				case "ja":
					return SystemLanguage.Japanese;
				default:
					return SystemLanguage.Unknown;
				}
			}
		}

		public static void LoadLevel(string name) {
			SceneManager.LoadScene(name);
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			if (quitting != null) quitting();
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	/// <summary>
	/// Saved values as key=value lines in the file at path, so they outlast a restart.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, string> values = Read();
			values[key] = value.ToString();
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, string> Read() {
			Dictionary<string, string> values = new Dictionary<string, string>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}
			return values;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources {
		/// <summary>
		/// The sprites of the PNG files in Resources/path beside the program, in name order; each
		/// one's size is read from its PNG header.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			List<T> sprites = new List<T>();
			foreach (string file in Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal)) {
				byte[] png = File.ReadAllBytes(file);
				Sprite sprite = new Sprite(Path.GetFileNameWithoutExtension(file), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
				sprites.Add((T) (Object) sprite);
			}
			return sprites.ToArray();
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() {
			Console.WriteLine("AudioSource " + gameObject.name + " play " + clip.name);
		}

		public void Pause() {
			Console.WriteLine("AudioSource " + gameObject.name + " pause " + clip.name);
		}
	}

	/// <summary>
	/// The Android bridge. A static field reads as its qualified name; a call with a result is
	/// recorded on the object, and one without is printed with its arguments as they were set.
	/// </summary>
	public class AndroidJavaObject : IDisposable {
		readonly string className;
		readonly List<string> calls = new List<string>();

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) {
			string qualifiedName = className + "." + fieldName;
			if (typeof(T) == typeof(string)) return (T) (object) qualifiedName;
			return (T) (object) new AndroidJavaObject(qualifiedName);
		}

		public T Call<T>(string methodName, params object[] args) {
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			return default(T);
		}

		public void Call(string methodName, params object[] args) {
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString() {
			return className + "[" + string.Join(", ", calls) + "]";
		}

		/// <summary>
		/// No Java reference is held here, so there is nothing to release.
		/// </summary>
		public void Dispose() {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
