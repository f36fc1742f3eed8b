/*
 * Shows the other-books screen and closes it back to the start menu. The mediator calls LoadView
 * on register and RemoveView on remove, and routes the device back button to OnBack; LoadView also
 * listens for E_AppBackButton itself. The opening and closing animations are sent as animation
 * model events instead of running here. OnBack runs a single closing enumerator that animates
 * closing, waits, then shows the start menu and hides this screen. RemoveView stops that
 * enumerator and drops the listener.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;


public class UIOtherBooksMediator : BaseMediator {

	[Inject] public UIOtherBooksView view { get; set; }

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

public class UIOtherBooksView : BaseView {
	[Header("Buttons")]
	public Button closeButton;

	[Inject]
	public IExecutor Executer { get; private set; }

    [Header("Animated UI Objects")]
    public GameObject rootbooks;
    public GameObject doneBtn;

    /// <summary>
    /// Created once per LoadView; an IEnumerator cannot be restarted, so _closing lets OnBack start
    /// it at most once.
    /// </summary>
    private IEnumerator _closeDelayed;
    private bool _closing;

	public void onAppBackButton()
	{
		OnBack();
	}

	public void LoadView()
	{
        dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);

        _closeDelayed = CloseDelayed(0.5f);

        AnimateOpening();

        AddListenerToButton(closeButton, OnBack);
	}

	/// <summary>
	/// Starts the one enumerator once; later presses leave that run as it is.
	/// </summary>
	public void OnBack()
	{
		if (!_closing) Executer.Execute(_closeDelayed);
		_closing = true;
		Log.Write("Click to TestWarning ");
	}

	IEnumerator CloseDelayed(float delay)
	{
        AnimateClosing();

        yield return new WaitForSeconds(delay);

        dispatcher.Dispatch(EventGlobal.E_UICanvasStartMenuShow);
        dispatcher.Dispatch(EventGlobal.E_OtherBooksHide);
	}


    public void AnimateClosing()
    {
        // The books root animates out only when it is assigned, while the done button gets its
        // hide animation either way.
        if (rootbooks != null)
        {
            dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(rootbooks, AnimanionImageRectUIModel.AnimationType.UpToCenter, 0.3f, 0f, Ease.InOutSine, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));
        }


        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(doneBtn, AnimanionImageRectUIModel.AnimationType.Scale, 0.3f, 0f, Ease.OutBounce, AnimanionImageRectUIModel.ActionType.Hide, AnimanionImageRectUIModel.AnimatorState.None));


    }

    public void AnimateOpening()
    {
        // The done button's opening animation is also inside this check, so it does not animate in
        // when rootbooks is unassigned.
        if (rootbooks != null)
        {
            dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(rootbooks, AnimanionImageRectUIModel.AnimationType.DownToCenter, 0.3f, 0f, Ease.Linear, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));

            dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(doneBtn, AnimanionImageRectUIModel.AnimationType.DownToCenter, 0.3f, 0f, Ease.Linear, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));

            // Each direct child of rootbooks scales in 0.1 s after the previous one; with four
            // children the starts are 0, 0.1, 0.2 and 0.3 s, and the last ends at 0.8 s.
            float delay = 0.0f;
            foreach (RectTransform tran in rootbooks.GetComponent<RectTransform>())
            {
                dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI, new AnimanionImageRectUIModel(tran.gameObject, AnimanionImageRectUIModel.AnimationType.Scale, 0.5f, delay, Ease.OutBounce, AnimanionImageRectUIModel.ActionType.Show, AnimanionImageRectUIModel.AnimatorState.None));
                delay += 0.1f;
            }
        }
    }

    public void RemoveView(){
		// _closeDelayed is null after a first RemoveView, so a second call does nothing, and the
		// listener is removed only if LoadView has run.
		if (_closeDelayed != null){
			Executer.StopExecution(_closeDelayed);
            dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
            _closeDelayed = null;
		}
	}
}
