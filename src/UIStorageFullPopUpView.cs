/// <summary>
/// Shown when a downloaded cartoon could not be written; close hides it.
/// </summary>
public class UIStorageFullPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UIStorageFullPopUpHide; } }
}
