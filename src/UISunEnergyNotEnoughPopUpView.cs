using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown when the chest costs more sun energy than there is; close hides it.
/// </summary>
public class UISunEnergyNotEnoughPopUpView : UIBasePopUpView
{
	public Button closeButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UISunEnergyNotEnoughPopUpHide);
	}

	public void RemoveView()
	{
	}
}
