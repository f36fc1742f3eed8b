/*
 * Scrolls the credits panel upward every frame and, on back or close, waits 0.1 seconds and then
 * dispatches events that show the settings canvas and hide the credits.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICreditsView : BaseView
{
    [Inject]
    public IExecutor Executer { get; private set;  }

    [Header("Buttons")]
    public Button closeButton;
    public RectTransform contentPanel;

    /// <summary>
    /// A single coroutine instance is created in LoadView and started once, so a second OnBack
    /// does not drive it on.
    /// </summary>
    private IEnumerator _closeDelayed;
    private bool _closing;
    public bool moveContentPanel = true;
    public float movementSpeed = 25f;

    //-------------------------
    // Base

    public void onAppBackButton()
    {
        OnBack();
    }

    //-------------------------
    // Paint 

    public void LoadView()
    {
        dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);



        _closeDelayed = CloseDelayed(0.1f);

        AddListenerToButton(closeButton, OnBack);
    }

    private void Update()
    {
        if (moveContentPanel)
        {
            // Moves movementSpeed units per second; at 25 and 60 frames per second that is about
            // 0.42 units per frame.
            contentPanel.localPosition = new Vector3(contentPanel.localPosition.x, contentPanel.localPosition.y + movementSpeed * Time.deltaTime, contentPanel.localPosition.z);
        }
    }

    //-------------------------
    // Button Events

    public void OnBack()
    {
        SFXManager.PlaySFX("exit_button");
        // _closing makes OnBack start the close only once; later calls play the sound but do
        // nothing more.
        if (!_closing) Executer.Execute(_closeDelayed);
        _closing = true;
        Log.Write("Click to TestWarning ");
    }

    private IEnumerator CloseDelayed(float delay)
    {
        yield return new WaitForSeconds(delay);

        dispatcher.Dispatch(EventGlobal.E_UICanvasSettingsShow);
        dispatcher.Dispatch(EventGlobal.E_HideCreditsView);
    }

    //-------------------------

    public void RemoveView()
    {
        if (_closeDelayed != null)
        {
            // Stopping the coroutine keeps it from dispatching after the view is removed.
            Executer.StopExecution(_closeDelayed);
            _closeDelayed = null;
            dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
        }
    }
}
