using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that the game server could not be reached; close hides it.
/// </summary>
public class UICanvasConnectionLostPopUpView : UIBasePopUpView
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
		dispatcher.Dispatch(EventGlobal.E_UICanvasConnectionLostPopUpHide);
	}

	public void RemoveView()
	{
	}
}
