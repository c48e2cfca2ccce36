// Stand-in for the game engine (UnityEngine): its math types, sprites, renderers, the orthographic
// camera, particle systems and UI text. Nothing is drawn; the host prints what is on screen.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Quaternion {
		public static Quaternion identity {
			// This gives all components zero, unlike Unity's identity, which has w equal to 1.
			get { return new Quaternion(); }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min {
			get { return new Vector3(center.x - size.x / 2f, center.y - size.y / 2f, center.z - size.z / 2f); }
		}

		public Vector3 max {
			get { return new Vector3(center.x + size.x / 2f, center.y + size.y / 2f, center.z + size.z / 2f); }
		}
	}

	public static class Mathf {
		public static int RoundToInt(float f) {
			return (int) Math.Round(f);
		}
	}

	/// <summary>
	/// An image of width by height pixels; the host makes blank ones, Resources loads the art.
	/// </summary>
	public class Sprite : Object {
		public float width, height;

		public Sprite(string name, float width, float height) {
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component {
		public Material material = new Material();
		public string sortingLayerName;

		public virtual Bounds bounds {
			get { return new Bounds(transform.position, new Vector3()); }
		}

		internal override Component CopyTo(GameObject owner) {
			Renderer r = (Renderer) base.CopyTo(owner);
			r.material = new Material { color = material.color };
			return r;
		}
	}

	public class SpriteRenderer : Renderer {
		public const float PIXELS_PER_UNIT = 100f;

		public Sprite sprite;

		public override Bounds bounds {
			get {
				if (sprite == null) return base.bounds;
				Vector3 scale = transform.localScale;
				// The bounds are centred on the position, with a fixed 100 pixels per unit and no
				// rotation. Unity uses each sprite's own pivot and pixels-per-unit.
				return new Bounds(transform.position, new Vector3(sprite.width / PIXELS_PER_UNIT * scale.x, sprite.height / PIXELS_PER_UNIT * scale.y, 0f));
			}
		}
	}

	/// <summary>
	/// An orthographic camera: orthographicSize is half the view's height in world units.
	/// </summary>
	public class Camera : Component {
		public int pixelWidth, pixelHeight;
		public float orthographicSize;
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				// Here the first active camera found counts as main. Unity's Camera.main takes
				// only a camera tagged MainCamera.
				Camera[] cameras = FindObjectsOfType<Camera>();
				return cameras.Length > 0 ? cameras[0] : null;
			}
		}

		float unitsPerPixel {
			get { return 2f * orthographicSize / pixelHeight; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - pixelWidth / 2f) * unitsPerPixel, eye.y + (position.y - pixelHeight / 2f) * unitsPerPixel, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / unitsPerPixel + pixelWidth / 2f, (position.y - eye.y) / unitsPerPixel + pixelHeight / 2f, position.z - eye.z);
		}
	}

	/// <summary>
	/// Plays for its duration once started, then counts as stopped.
	/// </summary>
	public class ParticleSystem : Component {
		public float duration;

		bool playing;
		float startTime;

		public bool isStopped {
			get { return !playing || Time.time - startTime >= duration; }
		}

		public void Play() {
			playing = true;
			startTime = Time.time;
		}

		public void Stop() {
			playing = false;
		}
	}

	public class CanvasRenderer : Component {
		float alpha = 1f;

		public float GetAlpha() {
			return alpha;
		}

		public void SetAlpha(float alpha) {
			this.alpha = alpha;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public Color color;
	}
}
