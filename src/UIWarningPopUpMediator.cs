/*
 * Connects UIWarningPopUpView to the mediator lifecycle and logs each stage under the WarningPopUp
 * name. Registration calls the view's LoadView, removal calls RemoveView, and back-button presses
 * are handed to the view's onAppBackButton.
 */
using Zalvolio;
using UnityEngine;
using strange.extensions.context.api;
using ZalvolioDataStep;

public class UIWarningPopUpMediator : strange.extensions.mediation.impl.BaseMediator
{
  [Inject]
  public UIWarningPopUpView view { get; set; }


  public override void PreRegister()
  {
    FEngine.Log.Write("WarningPopUpMediator PreRegister");
  }

  public override void OnRegister()
  {
    FEngine.Log.Write("WarningPopUpMediator OnRegister");
    view.LoadView();
  }

  public override void OnRemove()
  {
    FEngine.Log.Write("WarningPopUpMediator OnRemove");
    view.RemoveView();
  }


  public override void onAppBackButton()
  {
    view.onAppBackButton();
  }



}
