// Stands in for StrangeIoC: the context (first context, MANUAL_MAPPING start), the MVCS context with its binders, the context view.
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.api
{
	public enum ContextStartupFlags { MANUAL_MAPPING }

	public enum ContextEvent { START }

	public enum ContextKeys { CONTEXT_DISPATCHER }
}

namespace strange.extensions.context.impl
{
	using strange.extensions.context.api;

	public class Context
	{
		public static MVCSContext firstContext;
	}

	// Binds the core parts at once; its owner calls Start() to map the bindings and launch (MANUAL_MAPPING).
	public class MVCSContext : Context
	{
		readonly MonoBehaviour view;
		public InjectionBinder injectionBinder { get; set; }
		public CommandBinder commandBinder { get; set; }
		public IEventDispatcher dispatcher { get; set; }
		public MediationBinder mediationBinder { get; set; }

		/// <summary>
		/// The flags are ignored here, and the context waits for Start(). StrangeIoC launches a
		/// context by itself when MANUAL_MAPPING is not given.
		/// </summary>
		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags)
		{
			firstContext ??= this;
			this.view = view;
			addCoreComponents();
		}

		protected virtual void addCoreComponents()
		{
			injectionBinder = new InjectionBinder();
			commandBinder = new CommandBinder(injectionBinder);
			dispatcher = new EventDispatcher(commandBinder);
			mediationBinder = new MediationBinder(injectionBinder);
			injectionBinder.Bind<IMediationBinder>().ToValue(mediationBinder);
			injectionBinder.Bind<IEventDispatcher>().ToValue(dispatcher).ToName(ContextKeys.CONTEXT_DISPATCHER);
		}

		protected virtual void mapBindings() { }

		public void Start()
		{
			mapBindings();
			mediationBinder.Trigger(MediationEvent.AWAKE, (IView)view);
			dispatcher.Dispatch(ContextEvent.START);
		}

		public void AddView(IView view) => mediationBinder.Trigger(MediationEvent.AWAKE, view);
		public void RemoveView(IView view) => mediationBinder.Trigger(MediationEvent.DESTROYED, view);

		public void OnRemove()
		{
			if (firstContext == this) firstContext = null;
		}
	}

	public class ContextView : View
	{
		public MVCSContext context { get; set; }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			context?.OnRemove();
		}
	}
}
