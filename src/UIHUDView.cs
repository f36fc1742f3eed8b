/*
 * Drives the in-AR heads-up display. LoadView subscribes the HUD buttons and global dispatcher
 * events to handlers, and RemoveView unsubscribes them. Button clicks mostly play a sound and
 * dispatch a global event (flash, screenshot, video start/stop, replay, ground plane). Incoming
 * events update the progress panel, close button, hints and pause state. Update runs every frame
 * to tick the recording clock, drag some buttons after others horizontally, show or hide the
 * AR-mode button, age the scan hint and periodically return the Vuforia camera to continuous
 * autofocus. A debug panel with focus-mode and camera stop/restart controls appears when
 * AppLoadCommand.isNormalStart is false.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIHUDView : BaseView
{
    [Header("Buttons")]
    public Button backButton;
    public Button arModeButton;
    public Button flashButton;
    public Button replayButton;
    public Button photoButton;
    public Button videoButton;
    public Button pauseButton;
    public Button closeButton;
    public Button sidePanelButton;

    [Header("Pause")]
    public Image pauseImage;
    public Sprite pauseSprite;
    public Sprite playSprite;

    [Header("AR Switch")]
    public GameObject arText1;
    public GameObject arText2;
    public GameObject arParticles;
    public GameObject arImage;

    [Header("Side Panel")]
    public GameObject sidePanel;
    public RectTransform arrowTransform;

    [Header("Text")]
    public Text videoText;
    public Text videoSavedText;
    public Text photoSavedText;
    public string videoSavedLocalizationKey = "hud_VideoSaved";
    public string photoSavedLocalizationKey = "hud_PhotoSaved";
    public string downloadingLocalizationKey = "hud_Downloading";

    [Header("Progress Panel")]
    public Text progressText;
    public Text phraseText;
    public GameObject progressPanel;

    [Header("Hint")]
    public GameObject hintPanel;
    public Button CameraFocus;
    public GameObject hintPanelScan;
    public GameObject hintPanelCameraRestart;

    [Header("Debug")]
    public GameObject DebugPanel;
    public Text DebugText;
    public Button DebugButtons_01;
    public Button DebugButtons_02;
    public Button DebugButtons_03;
    public Button DebugButtons_04;
    public Button DebugButtons_05;
    public Button DebugButtons_06;
    public Button DebugButtons_07;
    public Button DebugButtons_08;
    

    private Camera _arCamera;
    public Camera ArCamera
    {
        get
        {
            if (_arCamera == null)
            {
                // With no object named ARCamera, or a found one with no child Camera, the cache
                // stays null, callers fall back or return, and the search runs again on the next
                // access.
                GameObject arCameraObject = GameObject.Find("ARCamera");
                _arCamera = arCameraObject != null ? arCameraObject.GetComponentInChildren<Camera>() : null;
            }
            return _arCamera;
        }
    }

    /// <summary>
    /// Seconds of the current recording. Each video click resets it, and Update advances it only
    /// while capturing.
    /// </summary>
    private float timer = 0.0f;
    /// <summary>
    /// Time.time of the last stop. StartCapturingVideo ignores any start within 1 s of it.
    /// </summary>
    private float lastStopVideoRecordTime = 0;
    /// <summary>
    /// Value carried by the last E_GroundPlaneFoundFloor event. ShowArButton compares it with
    /// Time.time every frame.
    /// </summary>
    private float groundPlaneTimer = 0;
    private bool _isFlashEnable = false;
    /// <summary>
    /// Starts true, which agrees with the HideSidePanel call at the top of LoadView.
    /// </summary>
    private bool _pannelHidden = true;
    private bool _isVideoCapturing = false;
    /// <summary>
    /// Whether a show animation was last requested for the AR-mode button, so each show or hide is
    /// dispatched once per change rather than every frame.
    /// </summary>
    private bool _arButton = false;
    /// <summary>
    /// ScanTimer holds the Time.time when the scan hint was last reset. Once HintScanTimer seconds
    /// pass, Update swaps in the camera-restart hint.
    /// </summary>
    public float ScanTimer = 0;
    /// <summary>
    /// Update reapplies continuous autofocus once continuousautoWaitTimer seconds have passed since
    /// this time. Setting it to Time.time + 1 puts the next reapply 3 s away with the default wait.
    /// </summary>
    public float continuousautoTimer = 0;
    public float HintScanTimer = 5f;
    public float continuousautoWaitTimer = 2f;
    private bool _isOnPause = false;
    private bool _isVumarkFound = false;
    private Vuforia.CameraDevice.FocusMode focusMode;
    /// <summary>
    /// Step 0–3 of the OnDebugButtons_06 cycle. BTNName holds the label for the step the next press
    /// will do.
    /// </summary>
    private int statusStop = 0;
    private string BTNName = "Stop";

    public void LoadView()
    {
        // Dispatches a hide request so that the panel, _pannelHidden and the arrow agree from the
        // start.
        HideSidePanel();

        SFXManager.Instance.StopBGM();

        dispatcher.AddListener(EventGlobal.E_ScreenshotPreview, OnPhotoSaved);
        dispatcher.AddListener(EventGlobal.E_AppBackButton, OnBack);
        dispatcher.AddListener(EventGlobal.E_OnStartLoadEffect, OnStartLoadEffect);
        dispatcher.AddListener(EventGlobal.E_OnCompleteLoadEffect, OnCompleteLoadEffect);
        dispatcher.AddListener(EventGlobal.E_OnAbortLoadEffect, OnAbortLoadEffect);
        dispatcher.AddListener(EventGlobal.E_OnUpdateLoadFromWWWProgress, OnUpdateLoadFromWWWProgress);
        dispatcher.AddListener(EventGlobal.E_OnUpdateLoadFromCacheProgress, OnUpdateLoadFromCacheProgress);
        dispatcher.AddListener(EventGlobal.E_UICanvasHUDARButtonChangeGroundPlaneToImageTarget, changeARButtonBack);
        dispatcher.AddListener(EventGlobal.E_VFClearARContent, OnClearArContent);

        // Guarded so that a SetGroundPlaneTimer already registered is not added a second time.
        if (!dispatcher.HasListener(EventGlobal.E_GroundPlaneFoundFloor, SetGroundPlaneTimer))
        {
            dispatcher.AddListener(EventGlobal.E_GroundPlaneFoundFloor, SetGroundPlaneTimer);
        }

        dispatcher.AddListener(EventGlobal.E_HUDTutorialShow, HideHintDuringTutorialShowing);

        dispatcher.AddListener(EventGlobal.E_VumarkEnable, OnVumarkEnable);
        dispatcher.AddListener(EventGlobal.E_VumarkDissable, OnVumarkDissable);

        AddListenerToButton(sidePanelButton, OnClickSidePanel);
        AddListenerToButton(backButton, OnClickBack);
        AddListenerToButton(arModeButton, OnClickARMode);
        AddListenerToButton(flashButton, OnClickFlash);
        AddListenerToButton(replayButton, OnClickReplay);
        AddListenerToButton(photoButton, OnClickPhoto);
        AddListenerToButton(videoButton, OnClickVideo);
        AddListenerToButton(pauseButton, OnClickPause);
        AddListenerToButton(closeButton, OnClickClose);
        AddListenerToButton(CameraFocus, OnCameraFocus);
        // Both timers start here. The scan hint ages from now, and the first continuous-autofocus
        // reapply comes 1 + continuousautoWaitTimer seconds later, which is 3 s with the default
        // of 2.
        ScanTimer = Time.time;
        continuousautoTimer = Time.time + 1f;
        hintPanelScan.SetActive(true);
        hintPanelCameraRestart.SetActive(false);

        ShowVumarkHint();
        Localization();

        // Debug controls appear only outside a normal start. In that case Update also refreshes
        // the debug text every frame.
        if (AppLoadCommand.isNormalStart) {
            DebugPanel.SetActive (false);
        } else {
            DebugPanel.SetActive (true);
            DebugButtonsUpdateText ();
            AddListenerToButton(DebugButtons_01, OnDebugButtons_01);
            AddListenerToButton(DebugButtons_02, OnDebugButtons_02);
            AddListenerToButton(DebugButtons_03, OnDebugButtons_03);
            AddListenerToButton(DebugButtons_04, OnDebugButtons_04);
            AddListenerToButton(DebugButtons_05, OnDebugButtons_05);
            AddListenerToButton(DebugButtons_06, OnDebugButtons_06);
			AddListenerToButton(DebugButtons_07, OnDebugButtons_07);
			AddListenerToButton(DebugButtons_08, OnDebugButtons_08);
        }
			
        Debug.Log("UIHUDView load");
    }

    /// <summary>
    /// The tutorial-hide listener is added only here, so ShowVumarkHint runs after a tutorial only
    /// if one was shown. RemoveView removes it only when it is registered.
    /// </summary>
    private void HideHintDuringTutorialShowing()
    {
        this.hintPanel.gameObject.SetActive(false);
        
        dispatcher.AddListener(EventGlobal.E_HUDTutorialHide, OnTutorialHide);
    }

    private void OnTutorialHide()
    {
        ShowVumarkHint();
    }

    /// <summary>
    /// Resets the scan-hint clock and returns to the scan hint. It is called on load, at tutorial
    /// end and on both Vumark events.
    /// </summary>
    private void ShowVumarkHint()
    {
        if (hintPanel != null && !hintPanel.activeSelf)
        {
            hintPanel.SetActive(true);
        }
        ScanTimer = Time.time;
        hintPanelScan.SetActive(true);
        hintPanelCameraRestart.SetActive(false);
    }

    private void Localization()
    {
        videoSavedText.text = LocalizationManager.GetText(videoSavedLocalizationKey);
        photoSavedText.text = LocalizationManager.GetText(photoSavedLocalizationKey);
    }

    /// <summary>
    /// Each call moves slave's x a fraction Time.deltaTime*5 of the way toward master's x and keeps
    /// y and z. At 60 fps the fraction is about 0.083, so a 120-unit gap shrinks to about 110 in
    /// one frame. Mathf.Lerp clamps the fraction at 1, so at 5 fps or slower the slave jumps
    /// straight onto the master.
    /// </summary>
    public void ropeAnimation(GameObject master, GameObject slave)
    {
        slave.transform.position = new Vector3(Mathf.Lerp(slave.transform.position.x, master.transform.position.x, Time.deltaTime * 5), slave.transform.position.y, slave.transform.position.z);
    }

    /// <summary>
    /// The three dispatches come before the listeners are removed. This view's own OnClearArContent
    /// and OnVumarkDissable therefore still run and reset the close button, the pause state and the
    /// hint.
    /// </summary>
    public void RemoveView()
    {
        dispatcher.Dispatch(EventGlobal.E_VFClearARContent);
        dispatcher.Dispatch(EventGlobal.E_VFCameraOff);
        dispatcher.Dispatch(EventGlobal.E_VumarkDissable);

        dispatcher.RemoveListener(EventGlobal.E_ScreenshotPreview, OnPhotoSaved);
        dispatcher.RemoveListener(EventGlobal.E_AppBackButton, OnBack);
        dispatcher.RemoveListener(EventGlobal.E_OnStartLoadEffect, OnStartLoadEffect);
        dispatcher.RemoveListener(EventGlobal.E_OnCompleteLoadEffect, OnCompleteLoadEffect);
        dispatcher.RemoveListener(EventGlobal.E_OnAbortLoadEffect, OnAbortLoadEffect);
        dispatcher.RemoveListener(EventGlobal.E_OnUpdateLoadFromWWWProgress, OnUpdateLoadFromWWWProgress);
        dispatcher.RemoveListener(EventGlobal.E_OnUpdateLoadFromCacheProgress, OnUpdateLoadFromCacheProgress);
        dispatcher.RemoveListener(EventGlobal.E_HUDTutorialShow, HideHintDuringTutorialShowing);
        dispatcher.RemoveListener(EventGlobal.E_VFClearARContent, OnClearArContent);
        dispatcher.RemoveListener(EventGlobal.E_VumarkDissable, OnVumarkDissable);

        if (dispatcher.HasListener(EventGlobal.E_HUDTutorialHide, OnTutorialHide))
        {
            dispatcher.RemoveListener(EventGlobal.E_HUDTutorialHide, OnTutorialHide);
        }

        if (dispatcher.HasListener(EventGlobal.E_GroundPlaneFoundFloor, SetGroundPlaneTimer))
        {
            dispatcher.RemoveListener(EventGlobal.E_GroundPlaneFoundFloor, SetGroundPlaneTimer);
        }

        if (dispatcher.HasListener(EventGlobal.E_UICanvasHUDARButtonChangeGroundPlaneToImageTarget, changeARButtonBack))
        {
            dispatcher.RemoveListener(EventGlobal.E_UICanvasHUDARButtonChangeGroundPlaneToImageTarget, changeARButtonBack);
        }

        if (dispatcher.HasListener(EventGlobal.E_VFClearARContent, OnClearArContent))
        {
            dispatcher.RemoveListener(EventGlobal.E_VFClearARContent, OnClearArContent);
        }

        Debug.Log("E_VumarkEnable remove 1");
        dispatcher.RemoveListener(EventGlobal.E_VumarkEnable, OnVumarkEnable);

    }

    /// <summary>
    /// Reached from the back button and from the E_AppBackButton event. Content is cleared before
    /// the HUD is hidden and the menu shown.
    /// </summary>
    public void OnBack()
    {
		dispatcher.Dispatch(EventGlobal.E_VFClearARContent);
		dispatcher.Dispatch (EventGlobal.E_UICanvasHUDHideAndStartMenuShow);
		SFXManager.PlaySFX("exit_button");
		SFXManager.PlayBGM("main_sound");
    }

    public void Update()
    {
        if (_isVideoCapturing)
        {
            // Unscaled, so the clock follows real time whatever the game's time scale.
            timer += Time.unscaledDeltaTime;
            // Elapsed time shown as hours:minutes:seconds:hundredths, minutes within the hour, so
            // at 3725.5 s it reads 01:02:05:50.
            videoText.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", Mathf.Floor(timer / 3600), Mathf.Floor(timer / 60 % 60), Mathf.Floor(timer % 60), (int)(timer * 100) % 100);
        }

        // The pause button moves before flash reads its position, so flash follows pause's new x
        // in the same frame. Likewise video moves before replay follows it.
        ropeAnimation(photoButton.gameObject, pauseButton.gameObject);
        ropeAnimation(pauseButton.gameObject, flashButton.gameObject);
        ropeAnimation(photoButton.gameObject, videoButton.gameObject);
        ropeAnimation(videoButton.gameObject, replayButton.gameObject);

        ShowArButton();

        // After HintScanTimer seconds (5 by default) with no reset of ScanTimer, the scan hint
        // gives way to the camera-restart hint. For example, after a reset at 12 s the swap
        // happens on the first frame after 17 s.
        if (ScanTimer + HintScanTimer < Time.time) {
            hintPanelScan.SetActive(false);
            hintPanelCameraRestart.SetActive(true);
        }
        if (!AppLoadCommand.isNormalStart) {
            DebugButtonsUpdateText();
        }

        // With no hint panel assigned, the autofocus logic runs as if the panel were visible.
        bool _hintpanelactive = true;
        if (hintPanel != null) {
          _hintpanelactive = hintPanel.activeSelf;   
        }
        if (_hintpanelactive) {
            if (Input.GetMouseButtonUp (0) && continuousautoTimer <= Time.time) {
                // Zeroing the timer makes the check below pass on the same frame, so a tap
                // reapplies focus mode at once, unless a focus request (or the load) has pushed
                // the next reset ahead.
                continuousautoTimer = 0f;
            }
            // With the default wait, continuous autofocus is reapplied every 2 s while the hint
            // panel is up. This replaces any focus mode set by a debug button or a focus request.
            if (continuousautoTimer + continuousautoWaitTimer < Time.time) {
                Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
                continuousautoTimer = Time.time;
            }
        }
    }

    public void OnClickBack()
    {
        OnBack();
    }

	/// <summary>
	/// Pushes the next continuous-autofocus reapply 3 s out (1 s plus the default 2 s wait). This
	/// gives the focus request dispatched here time before Update switches back to continuous
	/// autofocus. It also restarts the scan hint.
	/// </summary>
	private void OnCameraFocus()
	{
		SFXManager.PlaySFX("switch_cell");
		dispatcher.Dispatch(EventGlobal.E_CameraFocus);
        continuousautoTimer = Time.time + 1f;
        ScanTimer = Time.time;
        hintPanelScan.SetActive(true);
        hintPanelCameraRestart.SetActive(false);
	}

	/// <summary>
	/// Swaps the AR visuals to arImage and locks the button for 1 s. changeARButtonBack restores
	/// the visuals when E_UICanvasHUDARButtonChangeGroundPlaneToImageTarget arrives.
	/// </summary>
	private void OnClickARMode()
	{
		SFXManager.PlaySFX("switch_cell");
		dispatcher.Dispatch(EventGlobal.E_GroundPlaneOn);
		arText1.SetActive(false);
		arText2.SetActive(false);
		arParticles.SetActive(false);
		arImage.SetActive(true);
		Executer.Execute(WaitForSecondsARButton(1f));
	}

	/// <summary>
	/// Run through Executer. The button stays non-interactable for the given seconds and is then
	/// re-enabled.
	/// </summary>
	System.Collections.IEnumerator WaitForSecondsARButton(float seconds)
	{
		arModeButton.interactable = false;
		yield return new WaitForSeconds(seconds);
		arModeButton.interactable = true;
	}

	private void OnClickFlash()
    {
        // The new flag value is sent as event data, and the sound played matches the new state.
        _isFlashEnable = !_isFlashEnable;
        dispatcher.Dispatch(EventGlobal.E_Flash, _isFlashEnable);
        if (_isFlashEnable) 
        {
                SFXManager.PlaySFX("flash");
            }
        else
        {
            SFXManager.PlaySFX("turn_off_light");
        }
    }

    void OnClickReplay()
    {
        // Unpauses first so the replayed content's animators, particles and audio run.
        SetOnPause(false);
        dispatcher.Dispatch(EventGlobal.E_ReplayARContent);
        SFXManager.PlaySFX("restart");
    }

    private void OnClickPhoto()
    {
        // Falls back to Camera.main when no ARCamera object with a child Camera is found.
        Camera cam = ArCamera;
        if (cam == null)
        {
            cam = Camera.main;
        }
        dispatcher.Dispatch(EventGlobal.E_TakeScreenshot, cam);
        SFXManager.PlaySFX("photo");
    }

    private void OnClickVideo()
    {
        // Reset on both branches, so a new recording starts at 00:00:00:00. The sound plays even
        // when the cooldown refuses a start.
        timer = 0f;
        if (_isVideoCapturing)
        {
            ShowMessage(videoSavedText.gameObject, 1f);
            StopCapturingVideo();
        }
        else
        {
            StartCapturingVideo();
        }
        SFXManager.PlaySFX("video_start_stop");
    }

    private void OnClickClose()
    {
        SFXManager.PlaySFX("pause");
        dispatcher.Dispatch(EventGlobal.E_VFClearARContent);
        // Handled by this view's OnVumarkEnable, which shows the scan hint again.
        dispatcher.Dispatch(EventGlobal.E_VumarkEnable);
    }

    private void OnClickPause()
    {
        SFXManager.PlaySFX("pause");
        SetOnPause(!_isOnPause);
    }

    /// <summary>
    /// Walks everything under the AR camera, including inactive children. It toggles each Animator,
    /// each particle system together with its children, and each audio source. The pause flag
    /// becomes true only when at least one Animator exists. With none, particles and audio are left
    /// alone and the state is forced to unpaused. With no AR camera it returns before the button
    /// sprite is updated.
    /// </summary>
    private void SetOnPause(bool isOnPause)
    {
        if (ArCamera == null)
        {
            return;
        }

        GameObject go = ArCamera.gameObject;
        if (go != null)
        {
            Animator[] animators = go.GetComponentsInChildren<Animator>(true);

            if (animators.Length > 0)
            {
                foreach (Animator an in animators)
                {
                    an.enabled = !isOnPause;
                }

                ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem ps in particles)
                {
                    if (!isOnPause)
                    {
                        ps.Play(true);
                    }
                    else
                    {
                        ps.Pause(true);
                    }
                }

                AudioSource[] audios = go.GetComponentsInChildren<AudioSource>(true);
                foreach (AudioSource audio in audios)
                {
                    if (!isOnPause)
                    {
                        audio.UnPause();
                    }
                    else
                    {
                        audio.Pause();
                    }
                }

                _isOnPause = isOnPause;
            }
            else
            {
                _isOnPause = false;
            }
        }

        // The sprite shows what the button will do next: play while paused, pause while running.
        if (pauseImage != null)
        {
            if (_isOnPause)
            {
                pauseImage.sprite = playSprite;
            }
            else
            {
                pauseImage.sprite = pauseSprite;
            }
        }
    }

    /// <summary>
    /// The button is shown only on frames where the stored ground-plane value equals the current
    /// Time.time. It stays shown only while that value keeps matching each frame's time, and a hide
    /// is requested on the first frame it doesn't. _arButton keeps each show or hide to one
    /// dispatch per transition. The sound plays only on show.
    /// </summary>
    void ShowArButton()
    {
        if (groundPlaneTimer == Time.time)
        {
            if (!_arButton)
            {

                dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
                    new AnimanionImageRectUIModel(
                        arModeButton.gameObject,
                        AnimanionImageRectUIModel.AnimationType.Scale,
                        0.3f,
                        0f,
                        DG.Tweening.Ease.OutSine,
                        AnimanionImageRectUIModel.ActionType.Show,
                        AnimanionImageRectUIModel.AnimatorState.None));
                _arButton = true;
                SFXManager.PlaySFX("vumark_on");

            }
        }
        else
        {
            if (_arButton)
            {
                dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
                    new AnimanionImageRectUIModel(
                        arModeButton.gameObject,
                        AnimanionImageRectUIModel.AnimationType.Scale,
                        0.3f,
                        0f,
                        DG.Tweening.Ease.InOutSine,
                        AnimanionImageRectUIModel.ActionType.Hide,
                        AnimanionImageRectUIModel.AnimatorState.None));
                _arButton = false;
            }
        }
    }

    void SetGroundPlaneTimer(strange.extensions.dispatcher.eventdispatcher.api.IEvent data)
    {
        // data.data must be a boxed float. The cast throws for any other type.
        groundPlaneTimer = (float)data.data;
    }

    void OnClickSidePanel()
    {
		SFXManager.PlaySFX("card_apear");
        // _pannelHidden decides the direction of each click, so the panel alternates between show
        // and hide.
        if (_pannelHidden)
        {
            ShowSidePanel();
        }
        else
        {
            HideSidePanel();
        }
    }

    void HideSidePanel()
    {
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
              new AnimanionImageRectUIModel(
                  sidePanel,
                  AnimanionImageRectUIModel.AnimationType.RightToCenter,
                  0.4f,
                  0f,
                  DG.Tweening.Ease.OutSine,
                  AnimanionImageRectUIModel.ActionType.Hide,
                  AnimanionImageRectUIModel.AnimatorState.None));
        _pannelHidden = true;
        // The arrow's x scale is 1 while the panel is hidden and -1 while it is shown, which
        // mirrors it to point the other way.
        arrowTransform.localScale = new Vector3(1, 1, 1);
    }

    void ShowSidePanel()
    {
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
        new AnimanionImageRectUIModel(
            sidePanel,
            AnimanionImageRectUIModel.AnimationType.RightToCenter,
            0.4f,
            0f,
            DG.Tweening.Ease.OutSine,
            AnimanionImageRectUIModel.ActionType.Show,
            AnimanionImageRectUIModel.AnimatorState.None));
        _pannelHidden = false;
        arrowTransform.localScale = new Vector3(-1, 1, 1);
    }

    void StartCapturingVideo()
    {
        // Refused while capturing or within 1 s of the last stop. For example, after a stop at
        // 40.0 s, a click at 40.6 s is ignored because 41.0 > 40.6.
        if (_isVideoCapturing)
        {
            return; // already in cature
        }

        if (lastStopVideoRecordTime + 1f > Time.time)
        {
            return; // don't do consecutive capture
        }

        _isVideoCapturing = true;
        videoText.gameObject.SetActive(true);
        dispatcher.Dispatch(EventGlobal.E_StartVideoCapture);
    }

    void StopCapturingVideo()
    {
        if (!_isVideoCapturing)
        {
            return; // not capturing to stop
        }

        // Records the stop time that StartCapturingVideo uses for its 1 s cooldown.
        lastStopVideoRecordTime = Time.time;
        _isVideoCapturing = false;
        videoText.gameObject.SetActive(false);
        dispatcher.Dispatch(EventGlobal.E_StopVideoCapture);
    }


    public void OnPhotoSaved(strange.extensions.dispatcher.eventdispatcher.api.IEvent data)
    {
        // data.data is cast to Texture2D. A null texture shows no message and no share popup, and
        // only logs.
        Texture2D tex = (Texture2D)data.data;

        if (tex != null)
        {
            ShowMessage(photoSavedText.gameObject, 1f);
            dispatcher.Dispatch(EventGlobal.E_UICanvasSharePopUpShow);
        }
        else
        {
            Log.Error("cam == null LoadScreenShotPreview");
        }
    }

    /// <summary>
    /// Requests a 0.2 s fade-in and a 0.7 s fade-out. duration goes into the same argument of the
    /// hide request where the show request passes 0.
    /// </summary>
    void ShowMessage(GameObject message, float duration)
    {
        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
            new AnimanionImageRectUIModel(
                message,
                AnimanionImageRectUIModel.AnimationType.Fade,
                0.2f,
                0f,
                DG.Tweening.Ease.InOutBack,
                AnimanionImageRectUIModel.ActionType.Show,
                AnimanionImageRectUIModel.AnimatorState.None));

        dispatcher.Dispatch(EventGlobal.E_UIAnimanionImageRectUI,
            new AnimanionImageRectUIModel(
                message,
                AnimanionImageRectUIModel.AnimationType.Fade,
                0.7f,
                duration,
                DG.Tweening.Ease.OutBack,
                AnimanionImageRectUIModel.ActionType.Hide,
                AnimanionImageRectUIModel.AnimatorState.None));
    }

    void OnStartLoadEffect()
    {
        // While loading, the hint is hidden and the progress panel takes its place.
        hintPanel.SetActive(false);
        progressPanel.gameObject.SetActive(true);
    }

    void OnCompleteLoadEffect()
    {
        progressPanel.gameObject.SetActive(false);
        // The close button appears only on a completed load. An abort only hides the progress
        // panel.
        closeButton.gameObject.SetActive(true);
    }

    void OnAbortLoadEffect()
    {
        progressPanel.gameObject.SetActive(false);
    }

    void OnClearArContent()
    {
        if (closeButton != null && closeButton.gameObject != null)
        {
            closeButton.gameObject.SetActive(false);
        }
        // Cleared content never leaves the HUD paused, and the pause sprite returns to its running
        // state.
        SetOnPause(false);
    }

    void OnUpdateLoadFromWWWProgress(strange.extensions.dispatcher.eventdispatcher.api.IEvent data)
    {
        // Progress is turned into a truncated percent: 0.3 gives 30 and Loading_message2, and 0.8
        // gives 80 and Loading_message4. A percent below 0 or above 100, such as 1.2 giving 120,
        // keeps the downloading text.
        float progress = (float)data.data;
        int progressPercent = (int)(progress * 100);

        string message = LocalizationManager.GetText(downloadingLocalizationKey);
        if (0 <= progressPercent && progressPercent <= 25)
        {
            message = LocalizationManager.GetText("Loading_message1");
        }
        else if (26 <= progressPercent && progressPercent <= 50)
        {
            message = LocalizationManager.GetText("Loading_message2");
        }
        else if (51 <= progressPercent && progressPercent <= 75)
        {
            message = LocalizationManager.GetText("Loading_message3");
        }
        else if (76 <= progressPercent && progressPercent <= 100)
        {
            message = LocalizationManager.GetText("Loading_message4");
        }

        progressText.text = progressPercent + "%";
        phraseText.text = message;
    }

    void OnUpdateLoadFromCacheProgress(strange.extensions.dispatcher.eventdispatcher.api.IEvent data)
    {
        float progress = (float)data.data;
        int progressPercent = (int)(progress * 100);
        // Cache loads always show Loading_message4, whatever the percent.
        string message = LocalizationManager.GetText("Loading_message4");
        progressText.text = progressPercent + "%";
        phraseText.text = message;
    }


    void changeARButtonBack()
    {
        // Restores only when arText1 is inactive, which is the state OnClickARMode leaves behind.
        if (!arText1.activeSelf)
        {
            arText1.SetActive(true);
            arText2.SetActive(true);
            arParticles.SetActive(true);
            arImage.SetActive(false);
        }
    }

    /// <summary>
    /// Both Vumark events restart the scan hint. They differ only in the value they write to
    /// _isVumarkFound.
    /// </summary>
    void OnVumarkEnable()
    {
        _isVumarkFound = false;
        ShowVumarkHint();
    }

    void OnVumarkDissable()
    {
        _isVumarkFound = true;
        ShowVumarkHint();
    }

	/// <summary>
	/// Builds a multi-line readout of camera direction, focus mode, video mode, camera fields and
	/// video-background size and position. It also relabels the eight debug buttons, with button 6
	/// showing the next step of its cycle.
	/// </summary>
	public void DebugButtonsUpdateText()
	{
		Vuforia.VuforiaARController vuforia = Vuforia.VuforiaARController.Instance;
		Vuforia.CameraDevice cam = Vuforia.CameraDevice.Instance;

		string resultText = "Direction:" + cam.GetCameraDirection ().ToString();
		Vuforia.CameraDevice.VideoModeData videomode = cam.GetVideoMode();
		// focusMode is only what the debug buttons last set. It does not show the periodic
		// continuous-auto reset done in Update.
		resultText += "\n FocusMode:"+focusMode.ToString()+" VideoMode: width:"+videomode.width.ToString()+" height:"+videomode.height.ToString()+" frameRate:"+videomode.frameRate.ToString();

		// One line per camera field, with its key and type.
		foreach (Vuforia.CameraDevice.CameraField key in Vuforia.CameraDevice.Instance.GetCameraFields())
		{
			resultText += "\n key; "+key.Key+", type :"+key.Type.ToString();
		}

		Vuforia.VuforiaRenderer.VideoBGCfgData videoBGconf = Vuforia.VuforiaRenderer.Instance.GetVideoBackgroundConfig();
		resultText += "\n VidBGConf: size X:" + videoBGconf.size.x.ToString() + " Y:" + videoBGconf.size.y.ToString() + " position X:" + videoBGconf.position.x.ToString() + " Y:" + videoBGconf.position.y.ToString();
		DebugButtons_01.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "NORMAL";
		DebugButtons_02.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "CONTINUOUSAUTO";
		DebugButtons_03.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "INFINITY";
		DebugButtons_04.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "MACRO";
		DebugButtons_05.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "TRIGGERAUTO";
		DebugButtons_06.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = BTNName;
		DebugButtons_07.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "RestartCamBACK";
		DebugButtons_08.transform.GetComponentInChildren<UnityEngine.UI.Text>().text = "RestartCamFRONT";

		DebugText.text = resultText;
	}

	/// <summary>
	/// Buttons 1–5 each store and apply one focus mode. The periodic continuous-autofocus reapply
	/// in Update overrides it while the hint panel is active.
	/// </summary>
	public void OnDebugButtons_01()
	{
		focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_NORMAL;
		Vuforia.CameraDevice.Instance.SetFocusMode(focusMode);
	}

	public void OnDebugButtons_02()
	{
		focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO;
		Vuforia.CameraDevice.Instance.SetFocusMode(focusMode);
	}

	public void OnDebugButtons_03()
	{
		focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_INFINITY;
		Vuforia.CameraDevice.Instance.SetFocusMode(focusMode);
	}

	public void OnDebugButtons_04()
	{
		focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_MACRO;
		Vuforia.CameraDevice.Instance.SetFocusMode(focusMode);
	}

	public void OnDebugButtons_05()
	{
		focusMode = Vuforia.CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO;
		Vuforia.CameraDevice.Instance.SetFocusMode(focusMode);
	}

	public void OnDebugButtons_06()
	{
		// Each press does one step of Stop, Deinit, Init (default direction), Start and advances
		// statusStop, which wraps to 0 after Start. The results of these calls are not checked.
		if (statusStop == 0) {
			Vuforia.CameraDevice.Instance.Stop ();
			statusStop++;
			BTNName = "Deinit";
			return;
		}
		if (statusStop == 1) {
			Vuforia.CameraDevice.Instance.Deinit ();
			statusStop++;
			BTNName = "Init";
			return;
		}
		if (statusStop == 2) {
			Vuforia.CameraDevice.Instance.Init (Vuforia.CameraDevice.CameraDirection.CAMERA_DEFAULT);
			statusStop++;
			BTNName = "Start";
			return;
		}
		if (statusStop == 3) {
			Vuforia.CameraDevice.Instance.Start ();
			statusStop = 0;
			BTNName = "Stop";
			return;
		}
	}

	public void OnDebugButtons_07()
	{
		RestartCamera(Vuforia.CameraDevice.CameraDirection.CAMERA_BACK);
	}

	public void OnDebugButtons_08()
	{
		RestartCamera(Vuforia.CameraDevice.CameraDirection.CAMERA_FRONT);
	}

	/// <summary>
	/// The object tracker is stopped before the camera and started again after it. With no object
	/// tracker, only the camera is restarted. The method returns false at the first failing step
	/// and leaves the later steps undone; for example, a failed Init leaves the camera
	/// deinitialized and the tracker stopped. Debug buttons 7 and 8 discard the result.
	/// </summary>
	public bool RestartCamera(Vuforia.CameraDevice.CameraDirection direction)
	{
		var objectTracker = Vuforia.TrackerManager.Instance.GetTracker<Vuforia.ObjectTracker>();
		if (objectTracker != null)
		{
			objectTracker.Stop();
		}

		Vuforia.CameraDevice.Instance.Stop();
		Vuforia.CameraDevice.Instance.Deinit();
		if (!Vuforia.CameraDevice.Instance.Init(direction))
		{
			Debug.Log("Failed to init camera for direction: " + direction);
			return false;
		}
		if (!Vuforia.CameraDevice.Instance.Start())
		{
			Debug.Log("Failed to start camera for direction: " + direction);
			return false;
		}
		if (objectTracker != null && !objectTracker.Start())
		{
			Debug.Log("Failed to restart the Tracker.");
			return false;
		}

		return true;
	}
    
    
}
