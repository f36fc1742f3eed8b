using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base of the game's views: the context dispatcher (commands are bound to the events views
/// dispatch) and the services views share.
/// </summary>
public class BaseView : View
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IExecutor Executer { get; set; }

	[Inject]
	public IEventTracking eventTracking { get; set; }

	protected void AddListenerToButton(Button button, UnityAction action)
	{
		button.onClick.AddListener(action);
	}
}
