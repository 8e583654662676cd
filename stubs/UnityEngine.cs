// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves and which is not
// rebuilt here: only the members that the game's scripts and the other stand-ins call, doing what
// the scripts rely on. Engine.cs holds the frame loop and the input that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661

namespace UnityEngine {
	public class Object {
		public string name;

		internal bool destroyed;

		public static void Destroy(Object obj) {
			// Destroys at once here, unlike Unity, which delays the actual destruction until after
			// the current Update loop.
			obj.Kill();
		}

		/// <summary>
		/// Destroys the object once t seconds of game time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t) {
			Engine.pending.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, its components shallowly and its children not
			// at all, unlike Unity, which clones any Object with its whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component component in source.components.Skip(1)) {
				copy.Attach((Component)component.MemberwiseClone());
			}

			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		internal virtual void Kill() {
			this.destroyed = true;
		}

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b) {
			bool aGone = ReferenceEquals(a, null) || a.destroyed;
			bool bGone = ReferenceEquals(b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		private bool active = true;

		public GameObject(string name) {
			this.name = name;
			this.Attach(new Transform());
			Engine.scene.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Transform transform {
			get { return (Transform)this.components[0]; }
		}

		public bool activeSelf {
			get { return this.active; }
		}

		internal bool activeInHierarchy {
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			this.active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			this.Attach(component);
			return component;
		}

		internal void Attach(Component component) {
			component.gameObject = this;
			this.components.Add(component);
		}

		public T GetComponent<T>() where T : Component {
			return this.GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return this.components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the named method, public or private, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, params object[] args) {
			// A method that no script has is skipped silently, unlike Unity, whose default option
			// requires a receiver and logs an error.
			foreach (MonoBehaviour script in this.GetComponents<MonoBehaviour>()) {
				Engine.Call(script, methodName, args);
			}
		}

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		internal override void Kill() {
			base.Kill();
			foreach (Component component in this.components) {
				component.destroyed = true;
			}

			foreach (Transform child in this.transform.children.ToList()) {
				child.gameObject.Kill();
			}

			this.transform.parent = null;
			Engine.scene.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return this.gameObject.transform; }
		}

		public GUIText guiText {
			get { return this.gameObject.GetComponent<GUIText>(); }
		}

		public AudioSource audio {
			get { return this.gameObject.GetComponent<AudioSource>(); }
		}

		public Renderer renderer {
			get { return this.gameObject.GetComponent<Renderer>(); }
		}

		public Animation animation {
			get { return this.gameObject.GetComponent<Animation>(); }
		}

		public T[] GetComponents<T>() where T : Component {
			return this.gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;

		public Quaternion localRotation = new Quaternion(0f, 0f, 0f, 1f);

		internal readonly List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		public Transform parent {
			get { return this.parentTransform; }
			set {
				if (this.parentTransform != null) {
					this.parentTransform.children.Remove(this);
				}

				this.parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return this.children.Count; }
		}

		/// <summary>
		/// Moves along this object's own axes.
		/// </summary>
		public void Translate(Vector3 translation) {
			this.position = this.position + this.localRotation * translation;
		}

		/// <summary>
		/// Turns the forward axis (+z) toward the target: a turn about y after a tilt about x.
		/// </summary>
		public void LookAt(Transform target) {
			Vector3 d = target.position - this.position;
			double yaw = Math.Atan2(d.x, d.z) / 2;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw);
			float sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch);
			this.localRotation = new Quaternion(cy * sx, sy * cx, -sy * sx, cy * cx);
		}
	}

	public struct Vector2 {
		public float x;

		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left {
			get { return new Vector3(-1f, 0f, 0f); }
		}

		public static Vector3 right {
			get { return new Vector3(1f, 0f, 0f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public float x;

		public float y;

		public float z;

		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Rotates the vector: v + w*t + u x t, where u is (x, y, z) and t is 2 u x v.
		/// </summary>
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Quaternion.Cross(u, v) * 2f;
			return v + t * q.w + Quaternion.Cross(u, t);
		}

		private static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	public static class Application {
		public static string loadedLevelName { get; private set; } = string.Empty;

		/// <summary>
		/// Scenes are not written, so a load only names the level and removes the current objects.
		/// </summary>
		public static void LoadLevel(string name) {
			Application.loadedLevelName = name;
			foreach (GameObject obj in Engine.scene.ToList()) {
				obj.Kill();
			}
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit: the game closes");
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.down.Contains(key);
		}

		public static bool GetKey(KeyCode key) {
			return Engine.held.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			// Only button 0 can be down here; Unity also reports the right and middle buttons.
			return button == 0 && Engine.clicked;
		}
	}

	public enum KeyCode {
		/// <summary>
		/// Numbered from 0 here, unlike Unity, whose letter keys take their ASCII codes (A is 97);
		/// the tests count on A, B and C being 0, 1 and 2.
		/// </summary>
		A, B, C, L, M, N, Escape, KeypadEnter
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return Random.generator.Next(min, max);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Held in memory for the run only, unlike Unity, which saves the values to disk between
		/// runs.
		/// </summary>
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue) {
			return PlayerPrefs.values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			PlayerPrefs.values[key] = value;
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				return Engine.scene.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Stays true until Stop here; in Unity it turns false once the clip ends, and a source
		/// without a clip does not play.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() {
			this.isPlaying = true;
		}

		public void Stop() {
			this.isPlaying = false;
		}
	}

	public class Animator : Behaviour {
		private readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			this.flags[name] = value;
		}

		public bool GetBool(string name) {
			return this.flags.TryGetValue(name, out bool value) && value;
		}
	}

	public class Animation : Behaviour {
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!this.states.ContainsKey(name)) {
					this.states[name] = new AnimationState();
				}

				return this.states[name];
			}
		}
	}

	public class AnimationState {
		public float speed = 1f;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Collider : Component {
	}

	/// <summary>
	/// A blank placeholder: no shader, only a name and the values set on it.
	/// </summary>
	public class Material : Object {
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(string name) {
			this.name = name;
		}

		public void SetFloat(string name, float value) {
			this.values[name] = value;
		}

		public float GetFloat(string name) {
			return (float)this.values[name];
		}

		public void SetVector(string name, Vector2 value) {
			this.values[name] = value;
		}

		public Vector2 GetVector(string name) {
			return (Vector2)this.values[name];
		}
	}

	public class RenderTexture : Object {
	}

	/// <summary>
	/// The renderer is not rebuilt: a blit draws nothing and says which material it went through.
	/// </summary>
	public static class Graphics {
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) {
			Console.WriteLine("Graphics.Blit through material " + mat.name);
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}
}
