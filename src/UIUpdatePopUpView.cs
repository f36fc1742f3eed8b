using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a newer version: update opens the store, later closes the pop-up.
/// </summary>
public class UIUpdatePopUpView : UIBasePopUpView
{
	public Button updateButton;
	public Button laterButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(updateButton, () => Application.OpenURL(UICanvasRatePopUpView.STORE_URL));
		AddListenerToButton(laterButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasUpdatePopUpHide);
	}

	public void RemoveView()
	{
	}
}
