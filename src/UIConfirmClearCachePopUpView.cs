using UnityEngine.UI;

/// <summary>
/// Asks before the cache is cleared: yes clears it, both answers close the pop-up (its hide shows
/// the settings again).
/// </summary>
public class UIConfirmClearCachePopUpView : UIBasePopUpView
{
	public Button yesButton;
	public Button noButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(yesButton, OnYes);
		AddListenerToButton(noButton, OnBack);
	}

	void OnYes()
	{
		dispatcher.Dispatch(EventGlobal.E_ClearCache);
		OnBack();
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UIConfirmClearCachePopUpHide);
	}

	public void RemoveView()
	{
	}
}
