using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that the app is under construction (the served config says so); close hides it.
/// </summary>
public class UICanvasAppIsUnderConstractionPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasAppIsUnderConstractionPopUpHide);
	}

	public void RemoveView()
	{
	}
}
