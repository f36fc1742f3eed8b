// Stands in for StrangeIoC: the context (startup order, first context), the MVCS context with its binders, the context view.
using System;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
	[Flags]
	public enum ContextStartupFlags { AUTOMATIC = 0, MANUAL_MAPPING = 1, MANUAL_LAUNCH = 2 }

	public enum ContextEvent { START }

	public enum ContextKeys { CONTEXT, CONTEXT_VIEW, CONTEXT_DISPATCHER }

	public interface IContext
	{
		IContext Start();
		void AddView(object view);
		void RemoveView(object view);
		void OnRemove();
	}
}

namespace strange.extensions.context.impl
{
	using strange.extensions.context.api;

	public class Context : IContext
	{
		public static IContext firstContext;
		readonly ContextStartupFlags flags;

		public object contextView { get; set; }

		// Binds the core parts; without MANUAL_MAPPING the context starts at once, else its owner calls Start().
		public Context(object view, ContextStartupFlags flags)
		{
			firstContext ??= this;
			contextView = view;
			this.flags = flags;
			addCoreComponents();
			if (!flags.HasFlag(ContextStartupFlags.MANUAL_MAPPING)) Start();
		}

		protected virtual void addCoreComponents() { }
		protected virtual void mapBindings() { }
		protected virtual void postBindings() { }

		public virtual IContext Start()
		{
			mapBindings();
			postBindings();
			if (!flags.HasFlag(ContextStartupFlags.MANUAL_LAUNCH)) Launch();
			return this;
		}

		public virtual void Launch() { }
		public virtual void AddView(object view) { }
		public virtual void RemoveView(object view) { }

		public virtual void OnRemove()
		{
			if (firstContext == this) firstContext = null;
		}
	}

	public class MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : Context(view, flags)
	{
		public IInjectionBinder injectionBinder { get; set; }
		public ICommandBinder commandBinder { get; set; }
		public IEventDispatcher dispatcher { get; set; }
		public IMediationBinder mediationBinder { get; set; }

		protected override void addCoreComponents()
		{
			var injection = new InjectionBinder();
			var commands = new CommandBinder(injection);
			injectionBinder = injection;
			commandBinder = commands;
			dispatcher = new EventDispatcher(commands);
			mediationBinder = new MediationBinder(injection);
			injection.Bind<IInjectionBinder>().ToValue(injection);
			injection.Bind<ICommandBinder>().ToValue(commands);
			injection.Bind<IMediationBinder>().ToValue(mediationBinder);
			injection.Bind<IEventDispatcher>().ToValue(dispatcher);
			injection.Bind<IEventDispatcher>().ToValue(dispatcher).ToName(ContextKeys.CONTEXT_DISPATCHER);
			injection.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
			injection.Bind<GameObject>().ToValue(((MonoBehaviour)contextView).gameObject).ToName(ContextKeys.CONTEXT_VIEW);
		}

		protected override void postBindings()
		{
			if (contextView is IView view) mediationBinder.Trigger(MediationEvent.AWAKE, view);
		}

		public override void Launch() => dispatcher.Dispatch(ContextEvent.START);
		public override void AddView(object view) => mediationBinder.Trigger(MediationEvent.AWAKE, (IView)view);
		public override void RemoveView(object view) => mediationBinder.Trigger(MediationEvent.DESTROYED, (IView)view);
	}

	public class ContextView : View
	{
		public IContext context { get; set; }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			context?.OnRemove();
		}
	}
}
