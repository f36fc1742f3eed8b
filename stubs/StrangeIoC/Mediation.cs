// Stands in for StrangeIoC: mediation (views bound to mediators, views registering with their context, mediator removal).
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using UnityEngine;

namespace strange.extensions.mediation.api
{
	public enum MediationEvent { AWAKE, DESTROYED }

	public interface IView
	{
		bool registeredWithContext { get; set; }
	}

	public interface IMediationBinder
	{
		void Trigger(MediationEvent evt, IView view);
	}
}

namespace strange.extensions.mediation.impl
{
	using strange.extensions.mediation.api;

	public class Mediator : MonoBehaviour
	{
		public virtual void PreRegister() { }
		public virtual void OnRegister() { }
		public virtual void OnRemove() { }
	}

	public class View : MonoBehaviour, IView
	{
		public bool registeredWithContext { get; set; }

		// Awake registers only with a context on this object or a parent; Start also falls back to the first context.
		protected virtual void Awake()
		{
			if (!registeredWithContext) FindContext(false)?.AddView(this);
		}

		protected virtual void Start()
		{
			if (!registeredWithContext) FindContext(true)?.AddView(this);
		}

		protected virtual void OnDestroy() => FindContext(true)?.RemoveView(this);

		MVCSContext FindContext(bool orFirst)
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var view = t.GetComponent<ContextView>();
				if (view != null && view.context != null) return view.context;
			}
			return orFirst ? Context.firstContext : null;
		}
	}

	public class MediationBinding
	{
		internal readonly List<Type> mediators = new();
		public MediationBinding ToMediator<T>() { mediators.Add(typeof(T)); return this; }
	}

	public class MediationBinder(InjectionBinder injectionBinder) : IMediationBinder
	{
		readonly Dictionary<Type, MediationBinding> bindings = new();
		readonly Dictionary<IView, List<Mediator>> mediators = new(ReferenceEqualityComparer.Instance);

		public MediationBinding BindView<T>() => bindings[typeof(T)] = new MediationBinding();

		public void Trigger(MediationEvent evt, IView view)
		{
			if (evt == MediationEvent.DESTROYED)
			{
				view.registeredWithContext = false;
				if (!mediators.Remove(view, out var list)) return;
				foreach (var m in list)
				{
					m.OnRemove();
					InjectionBinder.Call<DeconstructAttribute>(m);
				}
				return;
			}
			if (view.registeredWithContext) return;
			view.registeredWithContext = true;
			var go = ((Component)view).gameObject;
			foreach (var child in go.GetComponentsInChildren<IView>())
				if (child != view) Trigger(MediationEvent.AWAKE, child);
			injectionBinder.Inject(view);
			if (!bindings.TryGetValue(view.GetType(), out var binding)) return;
			var made = mediators[view] = new List<Mediator>();
			foreach (var type in binding.mediators)
			{
				var m = (Mediator)go.AddComponent(type);
				made.Add(m);
				m.PreRegister();
				injectionBinder.Bind(view.GetType()).ToValue(view);
				try { injectionBinder.Inject(m); }
				finally { injectionBinder.Unbind(view.GetType()); }
				m.OnRegister();
			}
		}
	}
}
