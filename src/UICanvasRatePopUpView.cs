using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks for a review. Rate opens the store and is remembered for good; later stops the question
/// for this session (UICanvasCheckRatePopUpCommand reads both).
/// </summary>
public class UICanvasRatePopUpView : UIBasePopUpView
{
	public const string STORE_URL = "market://details?id=com.gamestudio.example";
	public Button rateButton;
	public Button laterButton;

	public void LoadView()
	{
		AnimateOpening();
		AddListenerToButton(rateButton, OnRate);
		AddListenerToButton(laterButton, OnBack);
	}

	void OnRate()
	{
		Application.OpenURL(STORE_URL);
		PlayerPrefs.SetInt("reviewed", 1);
		CloseAndDispatch(EventGlobal.E_UICanvasRatePopUpHide);
	}

	public void OnBack()
	{
		RateUsModel.isFirstLaunch = false;
		CloseAndDispatch(EventGlobal.E_UICanvasRatePopUpHide);
	}

	public void RemoveView()
	{
	}
}
