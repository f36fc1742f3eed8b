using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start menu. The scan, map and games chains hide it; help and other books hide it too, since
/// their close shows it again (rebuilt: a tutorial whose key help cleared shows again). It stays
/// under the parent gate, as the settings behind the gate close without showing it.
/// </summary>
public class UIStartMenuView : BaseView
{
	public Button scanButton;
	public Button mapButton;
	public Button gamesButton;
	public Button settingsButton;
	public Button helpButton;
	public Button otherBooksButton;
	public GameObject zalvolio;

	public void LoadView()
	{
		AddListenerToButton(scanButton, () => Open(EventGlobal.E_UICanvasHUDShowWithTransition));
		AddListenerToButton(mapButton, () => Open(EventGlobal.E_UICanvasMapShow));
		AddListenerToButton(gamesButton, () => Open(EventGlobal.E_UIMiniGamesSwitchMenuShow));
		AddListenerToButton(settingsButton, () => Open(EventGlobal.E_ShowParentGateView));
		AddListenerToButton(helpButton, () =>
		{
			Open(EventGlobal.E_UICanvasHelpPopUpShow);
			dispatcher.Dispatch(EventGlobal.E_UICanvasStartMenuHide);
		});
		AddListenerToButton(otherBooksButton, () =>
		{
			Open(EventGlobal.E_OtherBooksShow);
			dispatcher.Dispatch(EventGlobal.E_UICanvasStartMenuHide);
		});
	}

	void Open(EventGlobal evt)
	{
		SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
		dispatcher.Dispatch(evt);
	}

	/// <summary>
	/// While the Zalvolio greeting plays, the menu's Zalvolio waits for the greeting to hide.
	/// </summary>
	public void SetPlayZalvolioAnimationDelayed(bool delayed)
	{
		zalvolio.SetActive(!delayed);
		if (delayed)
		{
			dispatcher.AddListener(EventGlobal.E_ZalvolioHiAnimationHide, PlayZalvolioAnimation);
		}
	}

	void PlayZalvolioAnimation()
	{
		dispatcher.RemoveListener(EventGlobal.E_ZalvolioHiAnimationHide, PlayZalvolioAnimation);
		zalvolio.SetActive(true);
	}

	/// <summary>
	/// Back belongs to the top screen: a view's canvas open over the menu (tutorial, parent gate,
	/// settings, pop-ups) takes it, so the menu asks to exit only when nothing covers it.
	/// </summary>
	public void OnBack()
	{
		foreach (Canvas canvas in FindObjectsOfType<Canvas>())
		{
			if (canvas.enabled && canvas.gameObject != gameObject && canvas.GetComponent<BaseView>() && !canvas.GetComponent<UIBackgroundView>())
			{
				return;
			}
		}
		dispatcher.Dispatch(EventGlobal.E_UICanvasAndroidExitPopUpShow);
	}

	public void RemoveView()
	{
		dispatcher.RemoveListener(EventGlobal.E_ZalvolioHiAnimationHide, PlayZalvolioAnimation);
	}
}
