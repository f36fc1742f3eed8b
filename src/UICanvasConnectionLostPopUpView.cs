/// <summary>
/// Tells that the game server could not be reached; close hides it.
/// </summary>
public class UICanvasConnectionLostPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UICanvasConnectionLostPopUpHide; } }
}
