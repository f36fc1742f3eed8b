// Stand-in for the Unity engine: UnityEngine.Events (callbacks and UnityEvents) and the EventSystems pointer handlers (EventTrigger).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	// Invoke runs the listeners present when it starts; changes made meanwhile apply from the next Invoke.
	public abstract class UnityEventBase
	{
		private protected readonly List<Delegate> calls = new();
		public void RemoveAllListeners() => calls.Clear();
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

	// Its persistent calls: the prefab names the method called, found on a component of this object or of a parent.
	public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public string PointerDown, PointerUp;
		public void OnPointerDown(PointerEventData eventData) => Call(PointerDown);
		public void OnPointerUp(PointerEventData eventData) => Call(PointerUp);
		void Call(string method)
		{
			for (var t = transform; t != null && method != null; t = t.parent)
				foreach (var c in t.gameObject.components)
					if (c.GetType().GetMethod(method, Type.EmptyTypes) is { } m) { m.Invoke(c, null); return; }
		}
	}
}
