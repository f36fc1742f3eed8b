/*
 * Ties the HUD view's lifetime to the mediator: registering loads the view, removal unloads it,
 * and the app back button calls the view's back handler.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class UIHUDMediator : BaseMediator
{
	
	[Inject]
	public UIHUDView view { get; set; }

	public override void PreRegister ()
	{
	}

	public override void OnRegister ()
	{
		view.LoadView ();
	}

	public override void OnRemove ()
	{
		view.RemoveView();
	}

	public override void onAppBackButton ()
	{
		Debug.LogError ("HUD onAppBackButton");
		view.OnBack ();
	}
}
