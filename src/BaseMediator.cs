using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace strange.extensions.mediation.impl
{
	/// <summary>
	/// Base of the game's mediators: passes every back-button press (E_AppBackButton) to
	/// onAppBackButton. Subclasses override OnRegister and OnRemove without calling the base, so
	/// the listener is added after injection and removed when the mediator is removed.
	/// </summary>
	public class BaseMediator : Mediator
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[PostConstruct]
		public void ListenToBackButton()
		{
			dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);
		}

		[Deconstruct]
		public void StopListeningToBackButton()
		{
			dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
		}

		public virtual void onAppBackButton()
		{
			Log.Write(ToString() + " onAppBackButton");
		}
	}
}
