using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that a game VuMark has already given its bonus; close hides it.
/// </summary>
public class UICanvasVumarkAlreadyOpenPopUpView : UIBasePopUpView
{
	public Button closeButton;
	public int vumark;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpHide);
	}

	public void RemoveView()
	{
	}
}
