using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that a game VuMark has already given its bonus; close hides it.
/// </summary>
public class UICanvasVumarkAlreadyOpenPopUpView : UIBasePopUpView
{
	public Button closeButton;
	public int vumark;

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
		dispatcher.Dispatch(EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpHide);
	}

	public void RemoveView()
	{
	}
}
