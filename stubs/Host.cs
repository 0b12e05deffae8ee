// The host's part of the engine stand-in: what Unity itself does around the scripts (levels, frames,
// messages, coroutines, input and pointer events). Only the start (example/) and the tests call its
// public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		const float frameTime = 1f / 60;
		internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int level;
		internal static AsyncOperation pending;
		static double time;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		public static void Register(int index, Action build) { levels[index] = build; }

		/// <summary>Starts the game at a level: reads the saved PlayerPrefs and builds the level.</summary>
		public static void Start(int index)
		{
			PlayerPrefs.Load();
			Input.axes.Clear();
			load(index);
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			foreach (MonoBehaviour b in behaviours())
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours())
				if (b.started && b.isActiveAndEnabled) Call(b, "Update");
			foreach (Routine r in routines.ToList()) resume(r);
			foreach (ParticleSystem p in Active().SelectMany(g => g.components).OfType<ParticleSystem>()) p.timeLeft -= deltaTime;
			foreach (GameObject g in destroyQueue.ToList()) kill(g);
			destroyQueue.Clear();
			if (pending != null && pending.allowSceneActivation)
			{
				pending.isDone = true;
				load(pending.level);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Step(frameTime);
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in behaviours()) if (b.gameObject.activeInHierarchy) Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }

		/// <summary>Any object of the scene by name, inactive ones included.</summary>
		public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name); }

		/// <summary>Wires a scene's EventTrigger entry to a script method, as the Inspector does.</summary>
		public static void Listen(GameObject target, EventTriggerType type, Action call)
		{
			EventTrigger trigger = target.GetComponent<EventTrigger>() ?? target.AddComponent<EventTrigger>();
			EventTrigger.Entry entry = trigger.triggers.FirstOrDefault(e => e.eventID == type);
			if (entry == null)
			{
				entry = new EventTrigger.Entry { eventID = type };
				trigger.triggers.Add(entry);
			}
			entry.callback.persistent.Add((call, Events.UnityEventCallState.RuntimeOnly));
		}

		/// <summary>Sends a pointer event as the event system does: only while the EventSystem object is
		/// active, to an active object with an enabled collider or on a canvas, through its enabled
		/// EventTrigger. A click also flips a Toggle.</summary>
		public static void Send(GameObject target, EventTriggerType type)
		{
			EventTrigger trigger = target.GetComponent<EventTrigger>();
			Collider collider = target.GetComponent<Collider>();
			bool hit = (collider != null && collider.enabled) || target.transform.GetComponentInParent<Canvas>() != null;
			if (GameObject.Find("EventSystem") == null || !target.activeInHierarchy || !hit || trigger == null || !trigger.enabled) return;
			Toggle toggle = target.GetComponent<Toggle>();
			if (type == EventTriggerType.PointerClick && toggle != null) toggle.isOn = !toggle.isOn;
			foreach (EventTrigger.Entry entry in trigger.triggers.ToList())
				if (entry.eventID == type) entry.callback.Invoke(new PointerEventData());
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> behaviours() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, AnyMethod);
			if (method == null) return;
			try { method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>Awake for the behaviours of an active object and its children that have not had it.</summary>
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
			{
				b.awake = true;
				Call(b, "Awake");
			}
			foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
		}

		internal static GameObject Copy(GameObject source, Transform parent)
		{
			// In this stub a copy made with no parent is always active, and only a copy under a
			// parent keeps the source's activeSelf; Unity's Instantiate always keeps the
			// original's active state.
			GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = parent == null || source.activeSelf };
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component component in source.components.Skip(1))
			{
				Component c = (Component)component.Copy();
				c.gameObject = copy;
				if (c is MonoBehaviour b) b.awake = b.started = false;
				copy.components.Add(c);
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			advance(r);
		}

		static void advance(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : time + wait.seconds - 1e-6;
		}

		static void resume(Routine r)
		{
			AsyncOperation operation = r.body.Current as AsyncOperation;
			if (r.owner == null) routines.Remove(r);
			else if (r.frame < frame && time >= r.until && (operation == null || operation.isDone)) advance(r);
		}

		static void kill(GameObject g)
		{
			if (g == null) return;
			foreach (Transform child in g.transform.children.ToList()) kill(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
		}

		static void load(int index)
		{
			// Every object is killed on a level load, unlike Unity, which keeps objects marked
			// DontDestroyOnLoad through a load.
			foreach (GameObject g in objects.ToList()) kill(g);
			routines.Clear();
			pending = null;
			level = index;
			levels[index]();
		}
	}
}
