using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opened from a locked map tile: asks to find that cartoon's VuMark; close hides it.
/// </summary>
public class UICanvasFindVumarkPopUpView : UIBasePopUpView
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
		dispatcher.Dispatch(EventGlobal.E_UICanvasFindVumarkPopUpHide);
	}

	public void RemoveView()
	{
	}
}
