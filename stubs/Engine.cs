// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the types and members that the
// scripts in src/ call, doing the work they rely on (see README.md). The host's part is in Host.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool gone(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !gone(o); }
		public static bool operator ==(Object a, Object b) { return gone(a) || gone(b) ? gone(a) && gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// A Component passed here is queued as null, since only a GameObject survives the cast;
		/// Unity's Destroy also removes a single component.
		/// </summary>
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj as GameObject); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			GameObject copy = Host.Copy(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Host.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.Wake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Host.Wake(this);
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Call(behaviour, methodName, value);
		}

		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.components.FirstOrDefault(c => c.GetType().Name == type); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T found in t.gameObject.components.OfType<T>())
					return found;
			return default(T);
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			collect(gameObject, found);
			return found.ToArray();
		}

		static void collect<T>(GameObject g, List<T> found)
		{
			if (!g.activeInHierarchy) return;
			found.AddRange(g.components.OfType<T>());
			foreach (Transform child in g.transform.children) collect(child.gameObject, found);
		}

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(System.Collections.IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((System.Collections.IEnumerator)GetType().GetMethod(methodName, Host.AnyMethod).Invoke(this, null)); }
		public static void print(object message) { Console.Error.WriteLine(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position
		{
			// The position is only the parent's position plus the local one, ignoring the parent's
			// rotation and scale, which Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
		/// <summary>
		/// The degrees are added to the stored Euler angles and never wrapped, so they can grow
		/// past 360; Unity turns the rotation in local space and reports eulerAngles between 0 and
		/// 360.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation.eulerAngles = rotation.eulerAngles + eulers; }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays) position = world;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>Keeps the rotation as Euler angles in degrees; nothing here turns a vector.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color Lerp(Color a, Color b, float t) { return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t)); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0 : Math.Clamp((value - a) / (b - a), 0f, 1f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) { float value; axes.TryGetValue(axisName, out value); return value; }
	}

	public class Renderer : Component
	{
		Material current;
		bool own;

		/// <summary>The renderer's own material: a shared one is copied the first time it is read.</summary>
		public Material material
		{
			// The copy keeps the shared material's name, where Unity's copy gets " (Instance)"
			// added.
			get { if (!own && current != null) { current = new Material(current); own = true; } return current; }
			set { current = value; own = false; }
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		/// <summary>The state that Play set and the triggers set so far, for the host to show.</summary>
		public string state;
		public readonly List<string> triggers = new List<string>();

		public void Play(string stateName) { state = stateName; }
		/// <summary>
		/// Triggers only pile up here and are never used up, unlike Unity, where a transition
		/// resets the trigger it takes.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>The clip it played last, for the host to show.</summary>
		public AudioClip lastPlayed;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No sound plays and isPlaying stays true until Stop, unlike Unity, where it turns false
		/// once the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		internal float timeLeft;
		public bool enableEmission = true;
		public float startSize = 1;

		/// <summary>Alive, with particles, for a second.</summary>
		public void Play() { timeLeft = 1; }
		public bool IsAlive() { return timeLeft > 0; }
		/// <summary>
		/// This gives only 1 or 0, where Unity counts the live particles.
		/// </summary>
		public int particleCount { get { return IsAlive() ? 1 : 0; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class Camera : Behaviour { }
	public class Canvas : Behaviour { }
	public class Texture2D : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads a file of the Resources folder shipped beside the game, by its name without extension.</summary>
		public static Object Load(string path)
		{
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs = new Dictionary<string, int>();

		internal static void Load()
		{
			prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue) { int value; return prefs.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void Save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine(message); }
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Host.level; } }
		public static void LoadLevel(int index) { Host.pending = new AsyncOperation { level = index }; }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.pending = new AsyncOperation { level = index }; }
	}

	public class AsyncOperation
	{
		internal int level;
		internal bool isDone;
		public bool allowSceneActivation = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}
