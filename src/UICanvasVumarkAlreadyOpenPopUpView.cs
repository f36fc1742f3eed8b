/// <summary>
/// Tells that a game VuMark has already given its bonus; close hides it.
/// </summary>
public class UICanvasVumarkAlreadyOpenPopUpView : UIClosePopUpView
{
	public int vumark;

	protected override EventGlobal HideEvent { get { return EventGlobal.E_UICanvasVumarkAlreadyOpenPopUpHide; } }
}
