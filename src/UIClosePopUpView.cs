using UnityEngine.UI;

/// <summary>
/// Pop-up with one button: close (or back) hides it through its hide event.
/// </summary>
public abstract class UIClosePopUpView : UIBasePopUpView
{
	public Button closeButton;

	protected abstract EventGlobal HideEvent { get; }

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(HideEvent);
	}

	public void RemoveView()
	{
	}
}
