using UnityEngine.UI;

/// <summary>
/// A scanned cartoon was opened before, so the check stopped its load: watch loads it without the
/// check, close only hides the pop-up.
/// </summary>
public class UICanvasCartoonAlreadyOpenPopUpView : UIBasePopUpView
{
	public Button watchButton;
	public Button closeButton;
	public int vumark;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(watchButton, OnWatch);
		AddListenerToButton(closeButton, OnBack);
	}

	void OnWatch()
	{
		dispatcher.Dispatch(EventGlobal.E_LoadARContentFromServerOrCache, vumark);
		OnBack();
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasCartoonAlreadyOpenPopUpHide);
	}

	public void RemoveView()
	{
	}
}
