using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asked on the back key in the start menu: yes quits the app, no closes the pop-up.
/// </summary>
public class UICanvasAndroidExitPopUpView : UIBasePopUpView
{
	public Button yesButton;
	public Button noButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(yesButton, Application.Quit);
		AddListenerToButton(noButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasAndroidExitPopUpHide);
	}

	public void RemoveView()
	{
	}
}
