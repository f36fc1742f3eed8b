/// <summary>
/// Tells that the app is under construction (the served config says so); close hides it.
/// </summary>
public class UICanvasAppIsUnderConstractionPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UICanvasAppIsUnderConstractionPopUpHide; } }
}
