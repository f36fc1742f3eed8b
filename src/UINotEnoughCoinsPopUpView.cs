/*
 * Shows a popup telling the player they lack coins. The mediator calls LoadView on register and
 * RemoveView on remove. LoadView fills the texts and wires the close button, and OnBack plays the
 * closing animation before dispatching the hide event.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class UINotenoughCoinsPopUpMediator : BaseMediator
{
    [Inject]
    public UINotEnoughCoinsPopUpView view { get; set; }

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

    /// <summary>
    /// This override is empty, so the device back button leaves this popup open and only
    /// closeButton closes it.
    /// </summary>
    public override void onAppBackButton()
    {
    }
}

public class UINotEnoughCoinsPopUpView : UIBasePopUpView
{
    [Header("Text")] [SerializeField] private Text headerText;
    [SerializeField] private Text messageText;
    [SerializeField] private Text coinsText;
    [Header("Buttons")] public Button closeButton;

    [HideInInspector]  public int coins;

    [SerializeField] private string headerLocalizationKey = "coinsNotEnoughPopUp_header";
    [SerializeField] private string messageLocalizationKey = "coinsNotEnoughPopUp_message";

    public void LoadView()
    {
        SFXManager.PlaySFX("popup_apear", null);
        AddListenerToButton(closeButton, OnBack);
        AnimateOpening();
        
        // coins is read only here, so it must be set before LoadView; later changes do not update
        // the text.
        coinsText.text = coins.ToString();
        headerText.text = LocalizationManager.GetText(headerLocalizationKey);
        messageText.text = LocalizationManager.GetText(messageLocalizationKey);
    }

    public void OnBack()
    {
        SFXManager.PlaySFX("exit_button", null);
        Executer.Execute(CloseDeleyed());
    }

    public void RemoveView()
    {
    }


    IEnumerator CloseDeleyed() {

        AnimateClosing();

        // The hide event is dispatched closingTime after AnimateClosing starts.
        yield return new WaitForSeconds(closingTime);
        dispatcher.Dispatch(EventGlobal.E_UINotEnoughCoinsPopUpHide);
    }
}
