/*
 * Drives the injected CameraView through the mediator lifecycle, calling LoadView on registration
 * and RemoveView on removal when the view is still set.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class CameraMediator : BaseMediator
{
	[Inject]
	public CameraView view { get; private set; }

	public override void PreRegister()
	{
		Log.Write("CameraMediator PreRegister");
	}

	public override void OnRegister()
	{
		Log.Write("CameraMediator OnRegister");

		view.LoadView();
	}

	public override void OnRemove()
	{
		Log.Write("CameraMediator OnRemove");

		if (view != null)
		{
			view.RemoveView();
		}

	}
}
