using UnityEngine.UI;

/// <summary>
/// Instructions screen; close hides it.
/// </summary>
public class UIInstructionsView : BaseView
{
	public Button closeButton;

	public void LoadView()
	{
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		dispatcher.Dispatch(EventGlobal.E_HideInstructionDialogView);
	}

	public void RemoveView()
	{
	}
}
