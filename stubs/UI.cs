// Stand-in for Unity's UI, event system and event types (UnityEngine.UI, .EventSystems, .Events), not
// Unity itself: only what the scripts in src/ call. The host delivers the pointer events (Host.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public enum UnityEventCallState { Off, RuntimeOnly }

	public class UnityEvent<T0>
	{
		/// <summary>Listeners set in the scene (the Inspector's kind); the host adds them.</summary>
		internal readonly List<(Action call, UnityEventCallState state)> persistent = new List<(Action, UnityEventCallState)>();
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public int GetPersistentEventCount() { return persistent.Count; }
		public void SetPersistentListenerState(int index, UnityEventCallState state) { persistent[index] = (persistent[index].call, state); }

		internal void Invoke(T0 arg)
		{
			foreach (var listener in persistent.ToList())
				if (listener.state != UnityEventCallState.Off) listener.call();
			foreach (UnityAction<T0> listener in listeners.ToList()) listener(arg);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public enum EventTriggerType { PointerEnter, PointerExit, PointerClick }

	public class EventTrigger : Behaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent : UnityEvent<BaseEventData> { }
	}
}
