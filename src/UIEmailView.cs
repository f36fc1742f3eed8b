/*
 * Runs a help popup where the player types an email address and a message and sends them through a
 * dispatched event. LoadView resets the result windows, hooks the buttons and back button,
 * prepares the delayed-close coroutine and localizes the labels. OnClickSend validates both
 * fields, flashes invalid ones red, or builds a SendEmailModel whose callback routes to
 * OnSentSuccessed or OnSentFailed. The private state field drives the send button caption, which
 * Update rewrites every frame. Closing always passes through CloseDelayed, which animates out and
 * then swaps this canvas for the settings canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIEmailView : UIBasePopUpView {
    
    [Header("Text")]
    [SerializeField] private Text helpHeaderText;
    [SerializeField] private string helpHeaderKey = "help_Header";
    
    [Header("Send Button Texts")]
    [SerializeField] private Text sendButtonText;
    [SerializeField] private string sendStringLocalizationKey = "help_Send";
    [SerializeField] private string sendingStringLocalizationKey = "help_Sending";
    [SerializeField] private string successStringLocalizationKey = "help_Success";
    [SerializeField] private string failStringLocalizationKey = "help_Fail";
    /// <summary>
    /// Suffixes cycled after the sending caption while a send is pending; the Sending case indexes
    /// this list modulo its count, so it needs at least one entry.
    /// </summary>
    [SerializeField] private List<string> sendingStrings;
    private UIEmailViewState state;
    
    [Header("Fields")]
    public Text messageText;
    public Text messagePlaceHolderText;
    public Text emailText;
    public Text emailPlaceHolderText;
    [SerializeField] private string messagePlaceHolderLocalizationKey = "help_EnterMessage";
    [SerializeField] private string emailPlaceHolderLocalizationKey = "help_EnterEmail";
    
    [Header("Buttons")]
    public Button closeButton;
    public Button sendButton;
    public Button closeButtonSend;

    [Header("Popups")]
    public GameObject messageSentSuccesedWindow;
    public Text messageSentSuccesedText;
    [SerializeField] private string messageSentSuccesedLocalizationKey = "help_MessageSended";
    public GameObject messageSentFailedWindow;
    public Text messageSentFailedText;
    [SerializeField] private string messageSentFailedLocalizationKey = "help_MessageNotSended";
    public Text tryAgainText;
    [SerializeField] private string tryAgainLocalizationKey = "help_TryAgain";
    
    
    
    
    /// <summary>
    /// A single coroutine instance created in LoadView; together with _closing it lets OnBack start
    /// the close only once.
    /// </summary>
    IEnumerator _closeDelayed;
    bool _closing;

    public void onAppBackButton() {
        OnBack();
    }

    public void LoadView() {

        SFXManager.PlaySFX("popup_apear");

        messageSentSuccesedWindow.SetActive(false);
        messageSentFailedWindow.SetActive(false);
        
        dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);

        AddListenerToButton(closeButton, OnBack);
        AddListenerToButton(sendButton, OnClickSend);
        AddListenerToButton(closeButtonSend, OnBackSend);
        _closeDelayed = CloseDelayed(0.5f);
        
        AnimateOpening();
        Localization();

    }

    void Localization()
    {
        helpHeaderText.text = LocalizationManager.GetText(helpHeaderKey);
        messagePlaceHolderText.text = LocalizationManager.GetText(messagePlaceHolderLocalizationKey);
        emailPlaceHolderText.text = LocalizationManager.GetText(emailPlaceHolderLocalizationKey);
        messageSentSuccesedText.text = LocalizationManager.GetText(messageSentSuccesedLocalizationKey);
        messageSentFailedText.text = LocalizationManager.GetText(messageSentFailedLocalizationKey);
        tryAgainText.text = LocalizationManager.GetText(tryAgainLocalizationKey);
    }
    
    
    /// <summary>
    /// Polled every frame so the caption follows state changes made by the send callback without
    /// any explicit refresh call.
    /// </summary>
    void Update()
    {
        UpdateSendButtonText();
    }

    void UpdateSendButtonText()
    {
        switch (state)
        {
            case UIEmailViewState.Idle:
                sendButtonText.text = LocalizationManager.GetText(sendStringLocalizationKey);
                break;
            case UIEmailViewState.Success:
                sendButtonText.text = LocalizationManager.GetText(successStringLocalizationKey);
                break;
            case UIEmailViewState.Fail:
                sendButtonText.text = LocalizationManager.GetText(failStringLocalizationKey);
                break;
            case UIEmailViewState.Sending:
                // The suffix index advances about every 0.3 seconds: at Time.time 1.0 it is
                // round(3.33) = 3, and with four strings index 3; at 1.2 it is 4 % 4 = 0, wrapping
                // back.
                sendButtonText.text = LocalizationManager.GetText(sendingStringLocalizationKey) + sendingStrings[Mathf.RoundToInt(Time.time/0.3f)%sendingStrings.Count];
                break;
        }
    }
    
	void HighlightText(Text text){
        // Killing first fires the previous tween's OnKill, which restores the pre-highlight color,
        // so the color captured next is the original and not the red left by an earlier flash.
        text.DOKill();
	    Color textColor = text.color;
	    text.color = Color.red;
	    // The text goes red at once, holds for half a second, then fades back over one second;
	    // OnKill snaps it back if the tween is interrupted.
	    text.DOColor(textColor, 1).SetDelay(.5f).OnKill(() => text.color = textColor);
        Outline textOutline = text.GetComponent<Outline>();
        if (textOutline) {
            textOutline.DOKill();
            Color outlineColor = textOutline.effectColor;
            textOutline.effectColor = Color.red;
            textOutline.DOColor(outlineColor, 1).SetDelay(.5f).OnKill(() => textOutline.effectColor = outlineColor);
        }
	}

    void HighlightImage(Image image){
        image.DOKill();
        Color imageColor = image.color;
        image.color = Color.red;
        image.DOColor(imageColor, 1).SetDelay(.5f).OnKill(() => image.color = imageColor);
    }

    /// <summary>
    /// The sound plays on every call, but the close coroutine starts only on the first.
    /// </summary>
    public void OnBack() {
        SFXManager.PlaySFX("exit_button");
        if (!_closing) Executer.Execute(_closeDelayed);
        _closing = true;
		Log.Write("Click to TestWarning ");
    }
    
    public void OnBackSend() {
        messageSentSuccesedWindow.SetActive(false);
        OnBack();
    }

    bool CheckEmail(string emailStr)
    {
        
        bool emailCorrect = false;
        bool emailDotCorrent = false;
        bool hasAt = emailStr.Contains("@");
        if (hasAt) {
            int dotIndex = emailStr.LastIndexOf('.');
            emailDotCorrent = dotIndex > emailStr.IndexOf("@") && dotIndex < emailStr.Length-1;
        }
        emailCorrect = hasAt && emailDotCorrent;
        

        return emailCorrect;
    }
    
	/// <summary>
	/// Needs more than five characters, so "hello" fails and "hello!" passes.
	/// </summary>
	bool CheckMessage(string MessageStr) {
		bool messageCorrect = false;
		if (MessageStr.Length > 5) {
			messageCorrect = true;
		}
		return messageCorrect;
	}

    /// <summary>
    /// Shows the settings canvas before hiding this one, after the closing animation has had the
    /// delay to play.
    /// </summary>
    private IEnumerator CloseDelayed(float delay) {
        AnimateClosing();
        yield return new WaitForSeconds(delay);
        dispatcher.Dispatch(EventGlobal.E_UICanvasSettingsShow);
        dispatcher.Dispatch(EventGlobal.E_UICanvasEmailHide);
    }

    /// <summary>
    /// The null check makes repeated calls do nothing; the back-button listener is removed together
    /// with stopping the coroutine.
    /// </summary>
    public void RemoveView() {
        if (_closeDelayed != null) {
            Executer.StopExecution(_closeDelayed);
            _closeDelayed = null;
            dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
        }
    }
    
    void OnClickSend () {
        
        SFXManager.PlaySFX("button_sound");
        
        // When both fields hold these exact strings, AppLoadCommand.isNormalStart is cleared
        // before normal validation continues.
        if (emailText.text == "DEBUG_EMAIL_PLACEHOLDER" && messageText.text == "DEBUG_CODE_PLACEHOLDER") {
            AppLoadCommand.isNormalStart = false;
        }
        
        // A case-insensitive match in either field destroys every loaded GameObject and loads the
        // TestVumark scene, skipping the send entirely.
        if (emailText.text.ToLower().Contains("testvumark") || messageText.text.ToLower().Contains("testvumark")) {
            SFXManager.PlaySFX("button_sound");
            var objs = FindObjectsOfType<GameObject>();
            foreach (var obj in objs) {
                Destroy(obj);
            }
            
            SceneManager.LoadScene("TestVumark");
            return;
        }
        
        
        bool  emailOk = CheckEmail(emailText.text);
		bool  messageOk = CheckMessage(messageText.text);

	    if (emailOk && messageOk) {

		    // Appends the app version and device model after the message, each on its own line.
		    string versionStr = "\nversion: " + Application.version+"\n";
		    versionStr += "device: " + SystemInfo.deviceModel;
		    
            SendEmailModel sendEmailModel = new SendEmailModel(emailText.text, messageText.text + versionStr, (isSuccess) => {
                if (isSuccess) {
                    OnSentSuccessed();
                } else {
                    OnSentFailed();
                }
            });
            // Set before dispatching, so the caption shows the sending animation until the
            // callback sets Success or Fail.
            state = UIEmailViewState.Sending;
            dispatcher.Dispatch(EventGlobal.E_SendEmail, sendEmailModel);
	        
        }
	    else {
		    // Each invalid field flashes independently, both the entered text and its placeholder,
		    // since either one may be the visible label.
		    if (!emailOk) {
			    HighlightText(emailText);
			    HighlightText(emailPlaceHolderText);
		    }
		    if (!messageOk) {
			    HighlightText(messageText);
			    HighlightText(messagePlaceHolderText);
		    }
	    }
    }

    void OnSentSuccessed()
    {
        
	    SFXManager.PlaySFX("popup_apear");
        messageSentSuccesedWindow.SetActive(true);
        state = UIEmailViewState.Success;
        // Starts a fresh CloseDelayed, separate from _closeDelayed, so the popup closes after two
        // seconds while the success window is hidden at three.
        Executer.Execute(CloseDelayed(2));
        StartCoroutine(DelayedAction(3, () => {
            messageSentSuccesedWindow.SetActive(false);
        }));
    }

    /// <summary>
    /// Leaves the popup open so the user can retry; the failure window hides after three seconds
    /// and the button shows the fail caption.
    /// </summary>
    void OnSentFailed()
    {
	    
	    SFXManager.PlaySFX("ALARM");
        messageSentFailedWindow.SetActive(true);
        state = UIEmailViewState.Fail;
        
        StartCoroutine(DelayedAction(3, () => {
            messageSentFailedWindow.SetActive(false);
        }));
    }

    /// <summary>
    /// Waits t seconds on this component's own coroutine runner, then invokes the action if it is
    /// not null.
    /// </summary>
    public IEnumerator DelayedAction(float t, UnityEngine.Events.UnityAction action)
    {
        yield return new WaitForSeconds(t);
        action?.Invoke();
    }
}
