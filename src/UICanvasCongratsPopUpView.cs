using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Congratulations pop-up; close hides it (the event name really ends in Command).
/// </summary>
public class UICanvasCongratsPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasCongratsPopUpHideCommand);
	}

	public void RemoveView()
	{
	}
}
