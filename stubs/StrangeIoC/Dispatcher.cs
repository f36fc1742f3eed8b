// Stands in for StrangeIoC: the event dispatcher (command bindings first, then listeners) and its event.
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;

namespace strange.extensions.dispatcher.api
{
	public interface IDispatcher
	{
		void Dispatch(object eventType, object data = null);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	using strange.extensions.dispatcher.api;

	public delegate void EmptyCallback();
	public delegate void EventCallback(IEvent payload);

	/// <summary>
	/// Exposes only the payload; strange's IEvent also carries the event type and its dispatcher as
	/// target.
	/// </summary>
	public interface IEvent
	{
		object data { get; }
	}

	public interface IEventDispatcher : IDispatcher
	{
		void AddListener(object evt, EmptyCallback callback);
		void AddListener(object evt, EventCallback callback);
		void RemoveListener(object evt, EmptyCallback callback);
		void RemoveListener(object evt, EventCallback callback);
		bool HasListener(object evt, EmptyCallback callback);
		bool HasListener(object evt, EventCallback callback);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
	using strange.extensions.dispatcher.eventdispatcher.api;

	public class TmEvent(object data) : IEvent
	{
		public object data { get; } = data;
	}

	public class EventDispatcher(CommandBinder commandBinder) : IEventDispatcher
	{
		readonly Dictionary<object, List<Delegate>> listeners = new();

		public void Dispatch(object eventType, object data)
		{
			var evt = data as IEvent ?? new TmEvent(data);
			commandBinder.ReactTo(eventType, evt);
			if (!listeners.TryGetValue(eventType, out var list)) return;
			// A listener added during the dispatch waits for the next one; one removed before its turn is skipped.
			foreach (var d in list.ToArray())
				if (list.Contains(d))
				{
					if (d is EmptyCallback e) e();
					else ((EventCallback)d)(evt);
				}
		}

		public void AddListener(object evt, EmptyCallback callback) => Add(evt, callback);
		public void AddListener(object evt, EventCallback callback) => Add(evt, callback);
		public void RemoveListener(object evt, EmptyCallback callback) => Remove(evt, callback);
		public void RemoveListener(object evt, EventCallback callback) => Remove(evt, callback);
		public bool HasListener(object evt, EmptyCallback callback) => Has(evt, callback);
		public bool HasListener(object evt, EventCallback callback) => Has(evt, callback);

		void Add(object evt, Delegate d)
		{
			if (!listeners.TryGetValue(evt, out var list)) listeners[evt] = list = new();
			if (!list.Contains(d)) list.Add(d);
		}

		void Remove(object evt, Delegate d) { if (listeners.TryGetValue(evt, out var list)) list.Remove(d); }
		bool Has(object evt, Delegate d) => listeners.TryGetValue(evt, out var list) && list.Contains(d);
	}
}

namespace strange.extensions.signal.impl
{
	// Placeholder: one file imports the namespace, nothing uses a signal.
	public class Signal { }
}
