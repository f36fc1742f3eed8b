using System;
using UnityEngine.UI;

/// <summary>
/// Shows how long until the next cartoon can be opened; close hides it.
/// </summary>
public class UITimeToNextAnimationPopUpView : UIBasePopUpView
{
	[Inject]
	public AppDataModel appDataModel { get; set; }
	public Text timeText;
	public Button closeButton;

	public void LoadView()
	{
		TimeSpan time = appDataModel.TimeToOpenNextAnimation;
		timeText.text = string.Format("{0:D2} дн.  {1:D2}:{2:D2}", time.Days, time.Hours, time.Minutes);
		AnimateOpening();
		AddListenerToButton(closeButton, OnBack);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UITimeToNextAnimationPopUpHide);
	}

	public void RemoveView()
	{
	}
}
