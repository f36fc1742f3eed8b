/*
 * Ties the parent gate view to the mediator lifecycle: registering loads it, removal tears it
 * down, and the device back button logs and then calls its OnBack.
 */
using UnityEngine;

using DG.Tweening;

using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class UIParentGateMediator : BaseMediator {

	[Inject] public UIParentGateView view { get; set; }

	public override void PreRegister(){
        
    }

	public override void OnRegister(){
		view.LoadView();
	}

	public override void OnRemove(){
		view.RemoveView();
	}

	public override void onAppBackButton()
	{
		Log.Write(this.ToString() + " onAppBackButton");
		view.OnBack();
	}
}
