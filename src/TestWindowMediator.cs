/*
 * Ties TestWindowView into the mediator lifecycle. Registration logs and calls the view's
 * LoadView. Removal logs and calls RemoveView, but only if the injected view is still set.
 */
using Zalvolio;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using Vuforia;
using UnityEngine.UI;
using ZalvolioDataStep;

public class TestWindowMediator : BaseMediator
{
  [Inject]
  public TestWindowView view { get; private set; }

  public override void PreRegister()
	{
		FEngine.Log.Write("TestWindowMediator PreRegister");
	}

	public override void OnRegister()
	{
		FEngine.Log.Write("TestWindowMediator OnRegister");

    view.LoadView();
	}

	public override void OnRemove()
	{
    FEngine.Log.Write("TestWindowMediator OnRemove");

    if(view != null)
    {
      view.RemoveView();
    }
  }
}
