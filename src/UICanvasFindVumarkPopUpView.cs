using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opened from a locked map tile: asks to find that cartoon's VuMark; close hides it.
/// </summary>
public class UICanvasFindVumarkPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasFindVumarkPopUpHide);
	}

	public void RemoveView()
	{
	}
}
