/*
 * Ties the injected ARContentView to the mediator lifecycle: registration calls its LoadView,
 * removal calls RemoveView, and each step writes a log line.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class ARContentMediator : BaseMediator
{

	[Inject]
	public ARContentView view { get; private set; }

	public override void PreRegister()
	{
		Log.Write("ARContentMediator PreRegister");
	}

	public override void OnRegister()
	{
		Log.Write("ARContentMediator OnRegister");

		view.LoadView();
	}

	public override void OnRemove()
	{
		Log.Write("ARContentMediator OnRemove");

		if (view != null)
		{
			view.RemoveView();
		}

	}
}
