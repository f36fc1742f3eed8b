using UnityEngine.UI;

/// <summary>
/// Shows the photo just taken; share hands it to the share object, close hides the pop-up.
/// </summary>
public class UISharePopUpView : UIBasePopUpView
{
	public RawImage photoImage;
	public Button shareButton;
	public Button closeButton;

	public void LoadView()
	{
		photoImage.texture = ScreenshotModel.Photo;
		AnimateOpening();
		AddListenerToButton(shareButton, OnShare);
		AddListenerToButton(closeButton, OnBack);
	}

	void OnShare()
	{
		dispatcher.Dispatch(EventGlobal.E_ShareSpawn);
		dispatcher.Dispatch(EventGlobal.E_DoShare);
		dispatcher.Dispatch(EventGlobal.E_ShareDelete);
	}

	public void OnBack()
	{
		CloseAndDispatch(EventGlobal.E_UICanvasSharePopUpHide);
	}

	public void RemoveView()
	{
	}
}
