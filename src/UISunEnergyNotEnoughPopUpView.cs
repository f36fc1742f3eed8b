using System.Collections;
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
		Executer.Execute(CloseDelayed());
	}

	IEnumerator CloseDelayed()
	{
		AnimateClosing();
		yield return new WaitForSeconds(closingTime);
		dispatcher.Dispatch(EventGlobal.E_UISunEnergyNotEnoughPopUpHide);
	}

	public void RemoveView()
	{
	}
}
