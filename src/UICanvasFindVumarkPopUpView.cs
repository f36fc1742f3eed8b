/// <summary>
/// Opened from a locked map tile: asks to find that cartoon's VuMark; close hides it.
/// </summary>
public class UICanvasFindVumarkPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UICanvasFindVumarkPopUpHide; } }
}
