// Stand-in for the game engine (UnityEngine): the frame loop that the host program drives, and the
// scene loading that Application.LoadLevel hands on.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// What the host calls: Start opens the first scene, Frame runs one frame.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;

		/// <summary>
		/// Drops every object, kept ones too, and opens the scene.
		/// </summary>
		public static void Start(string sceneName) {
			objects.Clear();
			Time.time = 0f;
			SceneManager.LoadScene(sceneName);
			SceneManager.LoadPending();
			StartNew();
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab, which only Instantiate copies.
		/// </summary>
		public static GameObject Prefab(GameObject go) {
			foreach (GameObject part in Hierarchy(go, new List<GameObject>())) {
				objects.Remove(part);
			}
			return go;
		}

		/// <summary>
		/// One frame, with the touch (screen pixels) and the key held in it: OnMouseDown to the
		/// front-most object under the touch, Update, a requested scene load, then Start for the
		/// components that are new and active.
		/// </summary>
		public static void Frame(float deltaTime, Vector3? touch = null, KeyCode? key = null) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.Set(touch, key);
			if (touch != null) {
				Vector3 p = Camera.main.ScreenToWorldPoint(touch.Value);
				GameObject hit = null;
				foreach (GameObject go in objects) {
					SpriteRenderer r = go.GetComponent<SpriteRenderer>();
					if (r != null && r.sprite != null && go.activeInHierarchy) {
						Bounds b = r.bounds;
						bool under = p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y;
						if (under && (hit == null || b.center.z <= hit.transform.position.z)) hit = go;
					}
				}
				if (hit != null) {
					foreach (Component c in hit.components.ToArray()) Send(c, "OnMouseDown");
				}
			}
			foreach (Component c in Components()) {
				if (c.started && c.gameObject.activeInHierarchy) Send(c, "Update");
			}
			SceneManager.LoadPending();
			Input.Set(null, null);
			StartNew();
		}

		internal static void Awaken(List<GameObject> list) {
			if (building) return;
			foreach (GameObject go in list) {
				if (!objects.Contains(go)) continue;
				foreach (Component c in go.components.ToArray()) {
					if (!c.awoken && go.activeInHierarchy) {
						c.awoken = true;
						Send(c, "Awake");
					}
				}
			}
		}

		internal static List<GameObject> Hierarchy(GameObject go, List<GameObject> list) {
			list.Add(go);
			foreach (Transform child in go.transform.children) Hierarchy(child.gameObject, list);
			return list;
		}

		internal static GameObject Copy(GameObject original, Transform parent, List<GameObject> copies) {
			GameObject copy = new GameObject(original.name);
			copy.components.Clear();
			foreach (Component c in original.components) copy.components.Add(c.CopyTo(copy));
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copies.Add(copy);
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void StartNew() {
			foreach (Component c in Components()) {
				if (!c.started && c.gameObject.activeInHierarchy) {
					c.started = true;
					Send(c, "Start");
				}
			}
		}

		static List<Component> Components() {
			List<Component> list = new List<Component>();
			foreach (GameObject go in objects) list.AddRange(go.components);
			return list;
		}

		static void Send(Component c, string message) {
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// The host's builders by scene name, in place of the editor's scene files.
		/// </summary>
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string pending;

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName) {
			pending = sceneName;
		}

		/// <summary>
		/// Drops all but the kept objects, builds the scene, then runs Awake on its active objects.
		/// </summary>
		internal static void LoadPending() {
			if (pending == null) return;
			string sceneName = pending;
			pending = null;
			Engine.objects.RemoveAll(go => !go.transform.root.gameObject.kept);
			Engine.building = true;
			builders[sceneName]();
			Engine.building = false;
			Engine.Awaken(new List<GameObject>(Engine.objects));
		}
	}
}
