/*
 * Hands mediator registration to UIBackgroundView.LoadView and removal to RemoveView; PreRegister
 * and the back-button override are empty, so back presses do nothing here.
 */
using Zalvolio;
using UnityEngine;
using strange.extensions.context.api;
using ZalvolioDataStep;

public class UIBackgroundMediator : strange.extensions.mediation.impl.BaseMediator
{
  [Inject]
  public UIBackgroundView view { get; set; }

  public override void PreRegister()
  {

  }

  public override void OnRegister()
  {
    view.LoadView();
  }

  public override void OnRemove()
  {
    view.RemoveView();
  }

  public override void onAppBackButton()
  {
  }
}
