// Stand-in for the game engine (UnityEngine): its object model of game objects, components and
// transforms, with prefabs, Instantiate and the messages the engine sends to scripts.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original) {
			List<GameObject> copies = new List<GameObject>();
			GameObject copy = Engine.Copy((GameObject) original, null, copies);
			copy.name = original.name + "(Clone)";
			Engine.Awaken(copies);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			List<GameObject> copies = new List<GameObject>();
			GameObject copy = Engine.Copy((GameObject) original, null, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Awaken(copies);
			return copy;
		}

		/// <summary>
		/// Keeps the object, with its children, when another scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			((GameObject) target).kept = true;
		}

		/// <summary>
		/// The components of type T on the active objects of the scene, in creation order.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T t) found.Add(t);
					}
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public bool activeSelf { get; internal set; } = true;

		/// <summary>
		/// A new object is part of the current scene; Engine.Prefab takes it out again.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform) components[0]; }
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			if (value) {
				Engine.Awaken(Engine.Hierarchy(this, new List<GameObject>()));
			}
		}

		/// <summary>
		/// Only active objects of the scene are found; prefabs never are.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// A copy with every field of this one, for the copy of its object.
		/// </summary>
		internal virtual Component CopyTo(GameObject owner) {
			Component c = (Component) MemberwiseClone();
			c.gameObject = owner;
			c.awoken = false;
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		/// <summary>
		/// Finds a descendant by a path of names such as "a/b", inactive ones included.
		/// </summary>
		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(child => child.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		internal override Component CopyTo(GameObject owner) {
			Transform t = (Transform) base.CopyTo(owner);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}
