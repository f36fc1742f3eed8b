/// <summary>
/// Shown when the chest costs more sun energy than there is; close hides it.
/// </summary>
public class UISunEnergyNotEnoughPopUpView : UIClosePopUpView
{
	protected override EventGlobal HideEvent { get { return EventGlobal.E_UISunEnergyNotEnoughPopUpHide; } }
}
