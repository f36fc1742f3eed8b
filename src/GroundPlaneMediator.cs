/*
 * Forwards registration and removal to the injected GroundPlaneView's LoadView and RemoveView;
 * removal calls the view without a null check.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class GroundPlaneMediator : BaseMediator
{

	[Inject]
	public GroundPlaneView view { get; set; }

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
