using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown when a downloaded cartoon could not be written; close hides it.
/// </summary>
public class UIStorageFullPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UIStorageFullPopUpHide);
	}

	public void RemoveView()
	{
	}
}
