using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that the game server could not be reached; close hides it.
/// </summary>
public class UICanvasConnectionLostPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasConnectionLostPopUpHide);
	}

	public void RemoveView()
	{
	}
}
