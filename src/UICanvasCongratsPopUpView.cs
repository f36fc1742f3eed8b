/// <summary>
/// Congratulations pop-up; close hides it (the event name really ends in Command).
/// </summary>
public class UICanvasCongratsPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UICanvasCongratsPopUpHideCommand; } }
}
