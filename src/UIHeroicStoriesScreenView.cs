/*
 * Drives the heroic-stories mini-game screen, which has two modes: a menu for choosing a story
 * type, and a quest panel for the selected story. LoadView wires the buttons and the dispatcher
 * listeners, and starts a once-per-second coroutine that requests model updates. UpdateViewEvent
 * then redraws whichever panel matches the received HeroicStories model. Type buttons and option
 * buttons report the player's choice through dispatcher events. Option clicks also run the epilog
 * animation and the win or loss effects, using the isWin flag captured during the last redraw.
 * Tutorial events raise chosen canvases above the rest by overriding their sorting order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;

public class UIHeroicStoriesScreenView : UIMiniGameBaseView
{
    /// <summary>
    /// Particle systems used as the win effect; they are stopped when the view loads and restarted
    /// on a winning answer.
    /// </summary>
    [SerializeField]
    private List<ParticleSystem> fireworks;

    [Header("Select Type Menu")]
    [SerializeField]
    private GameObject selectTypeMenuGO;

    [Header("Buttons")]
    [SerializeField]
    private Button selectPowerButton;
    [SerializeField]
    private Button selectEnergyButton;
    [SerializeField]
    private Button selectIntellectButton;

    [Header("Texts")]
    [SerializeField]
    private Text timeToUnlockCards;
    [SerializeField]
    private Text powerCountText;
    [SerializeField]
    private Text energyCountText;
    [SerializeField]
    private Text intellectCountText;
    [SerializeField]
    private string countFormat;

    [Header("QuestMenu")]
    [SerializeField]
    private GameObject questMenuGO;
    [SerializeField]
    private GameObject blockObject;
    [SerializeField]
    private Animator _animator;

    [Header("Buttons")]
    [SerializeField]
    private Button optionFirstButton;
    [SerializeField]
    private Button optionSecondButton;
    [SerializeField]
    private Button optionThirdButton;
    [Header("Images")]
    [SerializeField]
    private Transform optionFirstIconContainer;
    [SerializeField]
    private Transform optionSecondIconContainer;
    [SerializeField]
    private Transform optionThirdIconContainer;
    [SerializeField]
    private Transform prologIconContainer;
    [SerializeField]
    private Transform epilogIconContainer;
    /// <summary>
    /// Resources path of the epilog icon shown when the selected story is not done.
    /// </summary>
    [SerializeField]
    private string wrongAnswerIconPath = "Sprites/HeroStories/cards/no";

    /// <summary>
    /// Icon instances created by the last redraw, kept so the next redraw can destroy them before
    /// creating new ones.
    /// </summary>
    GameObject optionFirstIcon;
    GameObject optionSecondIcon;
    GameObject optionThirdIcon;
    GameObject prologIcon;
    GameObject epilogIcon;

    [Header("Text")]
    [SerializeField]
    private Text optionFirstText;
    [SerializeField]
    private Text optionSecondText;
    [SerializeField]
    private Text optionThirdText;
    [SerializeField]
    private Text prologText;
    [SerializeField]
    private Text epilogText;
    [SerializeField]
    private Text rewardText;
    /// <summary>
    /// Localization keys, not display text; the epilog text passes one of them to
    /// LocalizationManager.GetText, depending on the story's Done flag.
    /// </summary>
    [SerializeField, TextArea]
    private string wrongAnswerEpilogString;
    [SerializeField, TextArea]
    private string correctAnswerEpilogString;

    /// <summary>
    /// Canvases whose sorting the tutorial overrides so they appear above its overlay.
    /// </summary>
    [Header("Tutorial Objects")]
    [SerializeField] private Canvas storyTypesCanvas;
    [SerializeField] private Canvas option1Canvas;
    [SerializeField] private Canvas option2Canvas;
    [SerializeField] private Canvas option3Canvas;
    [SerializeField] private Canvas prologCanvas;
    [SerializeField] private Canvas mainCanvas;

    [Header("Timer")]
    [SerializeField]
    private GameObject timer;

    /// <summary>
    /// Handle of the update loop, kept so RemoveView can stop it.
    /// </summary>
    Coroutine updateCoroutine;
    /// <summary>
    /// Done flag of the selected story as of the most recent UpdateViewEvent; PlayWinEffects reads
    /// it when an option is clicked.
    /// </summary>
    bool isWin;

    /// <summary>
    /// Must run before any events arrive, since it registers the handlers and starts the loop that
    /// keeps the model updates coming.
    /// </summary>
    public void LoadView()
    {
        AddListenerToButton(optionFirstButton, OnOptionFirstClicked);
        AddListenerToButton(optionSecondButton, OnOptionSecondClicked);
        AddListenerToButton(optionThirdButton, OnOptionThirdClicked);

        AddListenerToButton(selectPowerButton, SelectPowerType);
        AddListenerToButton(selectEnergyButton, SelectEnergyType);
        AddListenerToButton(selectIntellectButton, SelectIntellectType);

        dispatcher.AddListener(EventGlobal.E_HeroicStoriesUpdateView, UpdateViewEvent);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);
        updateCoroutine = StartCoroutine(UpdateCoroutine());

        // Keeps the win effect from showing when the screen opens.
        foreach(ParticleSystem particle in fireworks)
        {
            particle.Stop();
        }
    }

    /// <summary>
    /// Undoes LoadView's dispatcher listeners and update loop, then tells the model to drop the
    /// selected story.
    /// </summary>
    public void RemoveView()
    {
        StopCoroutine(updateCoroutine);

        dispatcher.RemoveListener(EventGlobal.E_HeroicStoriesUpdateView, UpdateViewEvent);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);

        // Clearing the selection means the next time the screen opens it starts from the type
        // menu, not the old quest.
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesDeselectStory);
    }

    /// <summary>
    /// Redraws the screen from a HeroicStories model. A null story selection shows the type menu,
    /// counts and unlock timer; otherwise it fills the quest panel. Data that is not a
    /// HeroicStories logs an error and changes nothing.
    /// </summary>
    void UpdateViewEvent(IEvent eventData)
    {
        var model = eventData.data as HeroicStories;

        if (model == null)
        {
            Log.Error("UIHeroicStoriesScreenView update: eventData.data as HeroicStories == null");
            return;
        }

        // Exactly one of the two panels is active, chosen by whether a story is selected.
        selectTypeMenuGO.SetActive(model.SelectedStory == null);
        questMenuGO.SetActive(model.SelectedStory != null);

        selectEnergyButton.interactable = model.CardUnlocked;
        selectPowerButton.interactable = model.CardUnlocked;
        selectIntellectButton.interactable = model.CardUnlocked;

        if (model.SelectedStory == null)
        {
            blockObject.SetActive(false);

            // With countFormat such as "{0}/{1}", 2 done Power stories out of 5 would display
            // "2/5".
            powerCountText.text = string.Format(countFormat, model.GetDoneStoriesCountByType(StoryType.Power), model.GetStoriesTotalCountByType(StoryType.Power));
            energyCountText.text = string.Format(countFormat, model.GetDoneStoriesCountByType(StoryType.Energy), model.GetStoriesTotalCountByType(StoryType.Energy));
            intellectCountText.text = string.Format(countFormat, model.GetDoneStoriesCountByType(StoryType.Intellect), model.GetStoriesTotalCountByType(StoryType.Intellect));

            // Only the Hours, Minutes and Seconds parts of this value are shown, so any whole days
            // are left out of the text.
            var timeToNextCardUpdate = model.CardUnlockDateTime;
            // The timer object is toggled only when its state differs, so the per-second redraws
            // don't set the same state again.
            if (model.CardUnlocked)
            {
                if (timer.activeSelf)
                {
                    timer.SetActive(false);
                }
            }
            else
            {
                if (!timer.activeSelf)
                {
                    timer.SetActive(true);
                }
                // Each field is padded to two digits, so 1 hour 5 minutes 9 seconds shows as
                // 01:05:09.
                timeToUnlockCards.text = string.Format("Попробуй снова через {0:00}:{1:00}:{2:00}", timeToNextCardUpdate.Hours, timeToNextCardUpdate.Minutes, timeToNextCardUpdate.Seconds);
            }
        }
        else
        {
            // The show trigger is set only while layer 0 is playing the SelectCard clip, so later
            // redraws of the same story, once the animator has moved on, do not set it again.
            if (_animator.GetCurrentAnimatorClipInfo(0)[0].clip.name == "SelectCard")
            {
                // Trigger names differ from the type names: Intellect maps to "ShowIntelligence".
                if (model.selectedStoryType == StoryType.Power)
                    _animator.SetTrigger("ShowPower");
                else if (model.selectedStoryType == StoryType.Energy)
                    _animator.SetTrigger("ShowEnergy");
                else if (model.selectedStoryType == StoryType.Intellect)
                    _animator.SetTrigger("ShowIntelligence");
            }

            // Each of the five icons is rebuilt on every redraw. The old instance is destroyed, a
            // prefab is loaded from Resources, and a new one is created under its container. A
            // path that loads nothing logs an error and leaves the slot empty.
            optionFirstText.text = model.SelectedStory.OptionFirst;
            if (optionFirstIcon != null)
                Destroy(optionFirstIcon);
            optionFirstIcon = null;
            GameObject go = Resources.Load<GameObject>(model.SelectedStory.OptionFirstIconPath);
            if (go != null)
                optionFirstIcon = Instantiate(go, optionFirstIconContainer.transform);
            else Log.Error("Wrong path " + model.SelectedStory.OptionFirstIconPath);

            optionSecondText.text = model.SelectedStory.OptionSecond;
            if (optionSecondIcon != null)
                Destroy(optionSecondIcon);
            optionSecondIcon = null;
            go = Resources.Load<GameObject>(model.SelectedStory.OptionSecondIconPath);
            if (go != null)
                optionSecondIcon = Instantiate(go, optionSecondIconContainer.transform);
            else Log.Error("Wrong path " + model.SelectedStory.OptionSecondIconPath);

            optionThirdText.text = model.SelectedStory.OptionThird;
            if (optionThirdIcon != null)
                Destroy(optionThirdIcon);
            optionThirdIcon = null;
            go = Resources.Load<GameObject>(model.SelectedStory.OptionThirdIconPath);
            if (go != null)
                optionThirdIcon = Instantiate(go, optionThirdIconContainer.transform);
            else Log.Error("Wrong path " + model.SelectedStory.OptionThirdIconPath);

            prologText.text = model.SelectedStory.Quest;
            if (prologIcon != null)
                Destroy(prologIcon);
            prologIcon = null;
            go = Resources.Load<GameObject>(model.SelectedStory.PrologIconPath);
            if (go != null)
                prologIcon = Instantiate(go, prologIconContainer.transform);
            else Log.Error("Wrong path " + model.SelectedStory.PrologIconPath);

            // The epilog text and icon both depend on Done: a done story gets its own epilog icon
            // and the correct-answer text, and any other story gets the shared wrong-answer icon
            // and text.
            epilogText.text = model.SelectedStory.Done ? LocalizationManager.GetText(correctAnswerEpilogString) : LocalizationManager.GetText(wrongAnswerEpilogString);
            if (epilogIcon != null)
                Destroy(epilogIcon);
            epilogIcon = null;
            go = Resources.Load<GameObject>(model.SelectedStory.Done ? model.SelectedStory.EpilogIconPath : wrongAnswerIconPath);
            if (go != null)
                epilogIcon = Instantiate(go, epilogIconContainer.transform);
            else Log.Error("Wrong path " + (model.SelectedStory.Done ? model.SelectedStory.EpilogIconPath : wrongAnswerIconPath));

            rewardText.text = model.StoryRevard.ToString();

            isWin = model.SelectedStory.Done;
            // Frees assets no longer referenced after the icons above were destroyed and replaced.
            Resources.UnloadUnusedAssets();
        }

    }

    /// <summary>
    /// Only the three type-selection buttons are affected; the option buttons are not.
    /// </summary>
    public void SetButtonsInteractable(bool value)
    {
        selectPowerButton.interactable = value;
        selectEnergyButton.interactable = value;
        selectIntellectButton.interactable = value;
    }
    /// <summary>
    /// Buttons are disabled first to block a second pick. The type is then sent, a model update is
    /// requested, and the story is opened, in that order. Energy and Intellect follow the same
    /// steps.
    /// </summary>
    void SelectPowerType()
    {
        SFXManager.PlaySFX("card_choose");
        SetButtonsInteractable(false);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesTypeSelect, StoryType.Power);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateModel);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesOpenStory);
    }
    void SelectEnergyType()
    {
        SFXManager.PlaySFX("card_choose");
        SetButtonsInteractable(false);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesTypeSelect, StoryType.Energy);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateModel);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesOpenStory);
    }
    void SelectIntellectType()
    {
        SFXManager.PlaySFX("card_choose");
        SetButtonsInteractable(false);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesTypeSelect, StoryType.Intellect);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateModel);
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesOpenStory);
    }
    /// <summary>
    /// Sends the chosen option and shows blockObject to stop further input. It then plays the
    /// epilog, schedules Hide five seconds later, and runs the win or loss effects. The other two
    /// option handlers differ only in the option they send.
    /// </summary>
    void OnOptionFirstClicked()
    {
        SFXManager.PlaySFX("card_choose");
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesQuestOptionSelect, QuestOptionSet.First);
        blockObject.SetActive(true);
        StartCoroutine(WaitAndDo(5, Hide));
        _animator.SetTrigger("Epilog");
        PlayWinEffects();
    }
    void OnOptionSecondClicked()
    {
        SFXManager.PlaySFX("card_choose");
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesQuestOptionSelect, QuestOptionSet.Second);
        blockObject.SetActive(true);
        StartCoroutine(WaitAndDo(5, Hide));
        _animator.SetTrigger("Epilog");
        PlayWinEffects();
    }
    void OnOptionThirdClicked()
    {
        SFXManager.PlaySFX("card_choose");
        dispatcher.Dispatch(EventGlobal.E_HeroicStoriesQuestOptionSelect, QuestOptionSet.Third);
        blockObject.SetActive(true);
        StartCoroutine(WaitAndDo(5, Hide));
        _animator.SetTrigger("Epilog");
        PlayWinEffects();
    }

    /// <summary>
    /// Chooses the effects from isWin, which comes from the last redraw rather than from the option
    /// just sent.
    /// </summary>
    private void PlayWinEffects()
    {
        if (isWin)
        {
            Debug.Log("fireworks");
            SFXManager.PlaySFX("card_apear");
            SFXManager.PlaySFX("firework");
            foreach (ParticleSystem particle in fireworks)
            {
                // Stopping before playing restarts each firework from the beginning even if it is
                // still running.
                particle.Stop();
                particle.Play();
            }
        }
        else
        {
            SFXManager.PlaySFX("incorrect_choise");
        }

    }

    /// <summary>
    /// Scheduled by the option handlers so the epilog stays visible for five seconds before the
    /// panel hides.
    /// </summary>
    void Hide()
    {
        _animator.SetTrigger("Hide");
        SFXManager.PlaySFX("card_apear");
    }
    /// <summary>
    /// Requests a model update once a second for as long as the view is loaded; this is what makes
    /// the unlock countdown tick.
    /// </summary>
    IEnumerator UpdateCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateModel);
        }
    }
    /// <summary>
    /// Waits waitTime seconds of scaled game time and then invokes call once.
    /// </summary>
    IEnumerator WaitAndDo(float waitTime, UnityEngine.Events.UnityAction call)
    {
        yield return new WaitForSeconds(waitTime);
        call.Invoke();
    }

    /// <summary>
    /// Raises the canvases for the screen named in the event, using the event's sorting order.
    /// </summary>
    public void OnTutorialScreenShow(IEvent eventData)
    {
        var model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen, model.CanvasOrder, true);
        Debug.Log(model.Screen + " canvas screen");
    }

    public void OnTutorialScreenHide(IEvent eventData)
    {
        var model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen, model.CanvasOrder, false);
    }

    /// <summary>
    /// Applies the sort order to the canvases that belong to the tutorial screen: all three option
    /// canvases, the prolog canvas, or the story-type canvas. Any other screen value changes
    /// nothing.
    /// </summary>
    public void SetTutorialObjectsCanvasEnabled(TutorialScreen objects, int order, bool overlay)
    {
        Debug.Log(objects.ToString() + " " + overlay.ToString() + " tutorial ");
        switch (objects)
        {
            case TutorialScreen.StoriesOptions:
                SetCanvasRenderMode(option1Canvas, order, overlay);
                SetCanvasRenderMode(option2Canvas, order, overlay);
                SetCanvasRenderMode(option3Canvas, order, overlay);
                break;
            case TutorialScreen.StoriesStory:
                SetCanvasRenderMode(prologCanvas, order, overlay);
                break;
            case TutorialScreen.StoriesTypes:
                SetCanvasRenderMode(storyTypesCanvas, order, overlay);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// With overlay true, the canvas overrides sorting and takes the given order; with false it
    /// returns to the inherited sorting, and its sortingOrder value is left unchanged.
    /// </summary>
    private void SetCanvasRenderMode(Canvas canvas, int order, bool overlay)
    {
        if (!overlay)
        {
            canvas.overrideSorting = false;
        }
        else
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
    }

}
