/*
 * Runs the settings popup. LoadView shows the test-scene button only outside a normal start,
 * registers the back listener, and creates the close coroutine. It then animates opening and wires
 * the rate, test, credits, support, website and clear-cache buttons plus the sound toggle. Finally
 * it syncs the toggle with the current volume and fills the localized labels. OnBack and the
 * support button share one guarded close: animate, wait 0.5 s, then dispatch the settings hide.
 * RemoveView stops that coroutine and removes the listener.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;

public class UISettingsView : UIBasePopUpView
{
    [Header("Text")]
    [SerializeField]
    private Text headerText;
    [SerializeField]
    private Text supportText;
    [SerializeField]
    private Text creditsText;
    [SerializeField]
    private Text clearCacheText;

    [Header("Buttons")]
    public Button closeButton;
    public Button supportButton;
    public Button ourSiteButton;
    public Button rateUSButton;
    public Button creditsButton;
    public Button clearCacheButton;
    public Button TestVumarkButton;

    [Header("Toggle Music")]
    public Toggle soundToggleButton;
    public GameObject toggleOnObject;
    public GameObject toggleOffObject;

    [SerializeField]
    private string headerLocalizationKey = "settings_Header";
    [SerializeField]
    private string supportLocalizationKey = "settings_BtnSupport";
    [SerializeField]
    private string creditsLocalizationKey = "settings_BtnСredits";
    [SerializeField]
    private string clearCacheLocalizationKey = "settings_BtnClearCache";

    public void onAppBackButton()
    {
        OnBack();
    }
    public void LoadView()
    {
        // The test-scene button appears only when the app did not start normally.
        if (AppLoadCommand.isNormalStart)
        {
            TestVumarkButton.gameObject.SetActive(false);

        }
        else
        {

            TestVumarkButton.gameObject.SetActive(true);
        }

        dispatcher.AddListener(EventGlobal.E_AppBackButton, onAppBackButton);
        _closeDelayed = CloseDelayed(0.5f);
        AnimateOpening();
        AddListenerToButton(closeButton, OnBack);
        SFXManager.PlaySFX(SFXManager.POPUP_APEAR);

        AddListenerToButton(rateUSButton, () =>
        {
            SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
            dispatcher.Dispatch(EventGlobal.E_UICanvasRatePopUpShow);
        });

        AddListenerToButton(TestVumarkButton, () =>
       {
           SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
           
           // FindObjectsOfType returns only active objects, and Destroy takes effect at the end of
           // the frame, before the test scene loads.
           var allGameObjects = FindObjectsOfType<GameObject>();

           for (int i = 0; i < allGameObjects.Length; i++)
           {                           
               Destroy(allGameObjects[i]);
           }

           SceneManager.LoadScene("TestVumark");
       });
        AddListenerToButton(creditsButton, () =>
        {
            SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
            dispatcher.Dispatch(EventGlobal.E_ShowCreditsView);
            // Credits hides settings at once, without the closing animation or the coroutine.
            dispatcher.Dispatch(EventGlobal.E_UICanvasSettingsHide);
        });
        AddListenerToButton(supportButton, () =>
        {
            SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
            dispatcher.Dispatch(EventGlobal.E_UICanvasEmailShow);
            // Support shares the _closing guard with OnBack, so pressing both still closes the
            // popup once.
            if (!_closing) Executer.Execute(_closeDelayed);
            _closing = true;
        });
        AddListenerToButton(ourSiteButton, () =>
        {
            SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
            Application.OpenURL("http://www.gamestudio.example");
            // The website button opens the site in an external handler and logs a tracking event.
            eventTracking.LogEvent("Open_WWW");
        });
        AddListenerToButton(clearCacheButton, () =>
        {
            SFXManager.PlaySFX(SFXManager.BUTTON_SOUND);
            dispatcher.Dispatch(EventGlobal.E_UIConfirmClearCachePopUpShow);
        });
        AddListenerToToggle(soundToggleButton, (value) =>
        {
            SFXManager.PlaySFX(SFXManager.SOUND_ON);
            // Reads the toggle's own state rather than the value argument; both hold the new
            // state.
            bool soundOn = soundToggleButton.isOn;
            if (soundOn)
            {
                if (toggleOffObject != null)
                {
                    toggleOffObject.SetActive(false);
                }
                if (toggleOnObject != null)
                {
                    toggleOnObject.SetActive(true);
                }
                // Sound on sets effects volume to 1 and music to 0.5; sound off sets both to 0.
                SFXManager.Instance.SetVolume(1);
                SFXManager.Instance.SetMusicVolume(0.5f);
            }
            else
            {
                if (toggleOffObject != null)
                {
                    toggleOffObject.SetActive(true);
                }
                if (toggleOnObject != null)
                {
                    toggleOnObject.SetActive(false);
                }
                SFXManager.Instance.SetVolume(0);
                SFXManager.Instance.SetMusicVolume(0);
            }
            Log.Write("Click to TestWarning ");
        });

        // Any nonzero volume converts to true. Setting isOn after the listener is attached fires
        // it whenever the value changes. In that case the handler plays its sound and reapplies
        // the fixed volumes, for example 1 and 0.5 when the toggle goes on.
        soundToggleButton.isOn = System.Convert.ToBoolean( SFXManager.Instance.GetVolume() );
        Localization();
    }

    /// <summary>
    /// Fills the four labels from their localization keys.
    /// </summary>
    private void Localization()
    {
        headerText.text = LocalizationManager.GetText(headerLocalizationKey);
        supportText.text = LocalizationManager.GetText(supportLocalizationKey);
        creditsText.text = LocalizationManager.GetText(creditsLocalizationKey);
        clearCacheText.text = LocalizationManager.GetText(clearCacheLocalizationKey);
    }

    public void OnBack()
    {
        // The exit sound plays on every call, even when the close has already started.
        SFXManager.PlaySFX(SFXManager.EXIT_BUTTON);
        if (!_closing) Executer.Execute(_closeDelayed);
        _closing = true;
        Log.Write("Click to TestWarning ");
    }

    [Inject]
    public IExecutor Executer { get; private set; }
    /// <summary>
    /// Created in LoadView; OnBack and the support button run it at most once.
    /// </summary>
    IEnumerator _closeDelayed;
    bool _closing;

    private IEnumerator CloseDelayed(float delay)
    {
        AnimateClosing();
        yield return new WaitForSeconds(delay);
        dispatcher.Dispatch(EventGlobal.E_UICanvasSettingsHide);
    }



    public void RemoveView()
    {
        if (_closeDelayed != null)
        {
            // The stop, the clearing and the listener removal sit inside this check, so a second
            // call does nothing.
            Executer.StopExecution(_closeDelayed);
            _closeDelayed = null;
            dispatcher.RemoveListener(EventGlobal.E_AppBackButton, onAppBackButton);
        }
    }
}
