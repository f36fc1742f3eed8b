using strange.extensions.mediation.impl;
using UnityEngine;

public class UIInteractiveHintMediator : BaseMediator
{
	[Inject]
	public UIInteractiveHintView view { get; set; }

	public override void OnRegister()
	{
		view.LoadView();
		// Clearing the cartoon's content (close, back or its end) exits no animator state, so the
		// hint is removed here.
		dispatcher.AddListener(EventGlobal.E_VFClearARContent, OnClearARContent);
	}

	public override void OnRemove()
	{
		dispatcher.RemoveListener(EventGlobal.E_VFClearARContent, OnClearARContent);
		view.RemoveView();
	}

	private void OnClearARContent()
	{
		Object.Destroy(view.gameObject);
	}
}
