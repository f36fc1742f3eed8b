/*
 * Help pop-up that opens animated with a sound and closes through one shared delayed routine,
 * which then requests the start menu and its own hiding.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIHelpPopUpView : UIBasePopUpView
{
    [Header("Buttons")]
    public Button closeButton;
    public Button okButton;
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
        AddListenerToButton(okButton, ShowTutorialAgain);
        SFXManager.PlaySFX("popup_apear");
    }

    public void ProcessSwipe(IEvent payload)
    {
        var model = (SwipeModel)payload.data;
        if (model != null)
        {

        }
    }

    /// <summary>
    /// The _closing flag lets only the first press start the close routine; later presses still
    /// play the sound.
    /// </summary>
    public void OnBack()
    {
        SFXManager.PlaySFX("exit_button");
        if (!_closing) Executer.Execute(_closeDelayed);
        _closing = true;
        Log.Write($"Click to TestWarning ");
    }

    public void RemoveView()
    {
        Executer.StopExecution(_closeDelayed);
        dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
    }

    /// <summary>
    /// Requests deletion of the tutorial keys, then closes the usual way.
    /// </summary>
    public void ShowTutorialAgain()
    {
        dispatcher.Dispatch(EventGlobal.E_TutorialDeleteKeys);
        OnBack();
    }

    /// <summary>
    /// The closing animation starts at once, and both menu events follow 0.5 s later.
    /// </summary>
    private IEnumerator CloseDelayed(float delay)
    {
        AnimateClosing();
        yield return new WaitForSeconds(delay);
        dispatcher.Dispatch(EventGlobal.E_UICanvasStartMenuShow);
        dispatcher.Dispatch(EventGlobal.E_UICanvasHelpPopUpHide);
    }
}
