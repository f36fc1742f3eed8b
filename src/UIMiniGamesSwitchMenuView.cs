/*
 * Runs the mini-games menu: three buttons switch between the cooking, growing trees and heroic
 * stories screens, with an exit button and attention badges beside them. LoadView subscribes to
 * global events, wires the buttons and opens growing trees as the starting game. Each switch
 * disables the buttons, sends one hide/show event through MiniGameTransition and resizes the three
 * layout items with a tween. The buttons come back only through the SetButtonsInteractable event,
 * which uses the name last sent by the ButtonName event to keep the current game's button
 * disabled. RemoveView undoes the subscriptions and hides whichever screen currentMiniGame names.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;
using System.Collections;

public class UIMiniGamesSwitchMenuView : BaseView
{
    /// <summary>
    /// How much larger the selected item is than a deselected one; LoadMiniGameTween uses it to
    /// split the row width among the three items.
    /// </summary>
    [SerializeField] private float selectedItemScale;
    /// <summary>
    /// Base size of one item; whichever item is selected, the three items together span three times
    /// this.
    /// </summary>
    [SerializeField] private Vector2 itemSize;

    [Header("Buttons")]
    [SerializeField] private Button cookingMiniGameButton;
    [SerializeField] private Button growingTreesMiniGameButton;
    [SerializeField] private Button heroicStoriesMiniGameButton;
    [SerializeField] private Button exitButton;
    [SerializeField] private Button showDebugPanel;

    [Header("Layout Elements")]
    [SerializeField] private LayoutElement cookingMiniGameLayoutElement;
    [SerializeField] private LayoutElement growingTreesMiniGameLayoutElement;
    [SerializeField] private LayoutElement heroicStoriesMiniGameLayoutElement;

    [Header("Containers")]
    [SerializeField] private Transform sunEnergyContainer;
    [SerializeField] private Transform zalvolioCoinsContainer;

    [Header("Tutorial Objects")]
    [SerializeField] private Canvas cookingButtonCanvas;

    [Header("Attention objects")]
    [SerializeField] private GameObject cookingAttention;
    [SerializeField] private GameObject treesAttention;
    [SerializeField] private GameObject storiesAttention;

    /// <summary>
    /// Cached in LoadView from the layout elements; LoadMiniGameTween compares these by reference
    /// with selectedRectTransform to find the item that grows.
    /// </summary>
    private RectTransform cookingMiniGameLayoutElementTransform;
    private RectTransform growingTreesMiniGameLayoutElementTransform;
    private RectTransform heroicStoriesMiniGameLayoutElementTransform;
    private RectTransform selectedRectTransform;

    /// <summary>
    /// Game whose screen is showing; MiniGameTransition reads it to choose the hide/show event, and
    /// RemoveView reads it to choose which screen to hide.
    /// </summary>
    private MiniGameEnum currentMiniGame;
    /// <summary>
    /// Name fragment from the ButtonName event, matched against button names in SetButtonsOn.
    /// </summary>
    private string lastButton;
    /// <summary>
    /// Time.time of the last GoBack call that went through; calls within one second after it are
    /// dropped.
    /// </summary>
    private float AppBackButtonPauseTime = 0;

    public void LoadView()
    {
        // The debug panel button is visible only when the app did not start normally.
        if (AppLoadCommand.isNormalStart)
        {
            showDebugPanel.gameObject.SetActive(false);
        }
        else
        {
            showDebugPanel.gameObject.SetActive(true);
        }

        dispatcher.AddListener(EventGlobal.E_AppBackButton, OnExitClicked);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);
        dispatcher.AddListener(EventGlobal.E_CookAttentionShow, OnIngredientsAdded);
        dispatcher.AddListener(EventGlobal.E_StoriesAttentionShow, OnStoriesUnlocked);
        dispatcher.AddListener(EventGlobal.E_TreesAttentionShow, OnChestUnlocked);
        dispatcher.AddListener(EventGlobal.E_HeroicStoriesQuestOptionSelect, OnStoriesLock);
        dispatcher.AddListener(EventGlobal.E_TreesAttentionHide, OnChestOpened);

        dispatcher.AddListener(EventGlobal.E_UIMiniGamesSwitchMenuButtonName, ButtonName);
        dispatcher.AddListener(EventGlobal.E_UIMiniGamesSwitchMenuSetButtonsInteractable, SetButtonsOn);
        // E_GoToCookGame enters the same path as pressing the cooking button.
        dispatcher.AddListener(EventGlobal.E_GoToCookGame, LoadCookingGame);

        // Passes the containers so the currency displays are placed inside them.
        dispatcher.Dispatch(EventGlobal.E_UISunEnergyShow, sunEnergyContainer);
        dispatcher.Dispatch(EventGlobal.E_UIZalvolioCoinsShow, zalvolioCoinsContainer);     

        AddListenerToButton(cookingMiniGameButton, LoadCookingGame);
        AddListenerToButton(growingTreesMiniGameButton, LoadGrowingTreesGame);
        AddListenerToButton(heroicStoriesMiniGameButton, LoadHeroicStoriesGame);
        AddListenerToButton(exitButton, OnExitClicked);

        cookingMiniGameLayoutElementTransform = cookingMiniGameLayoutElement.transform as RectTransform;
        growingTreesMiniGameLayoutElementTransform = growingTreesMiniGameLayoutElement.transform as RectTransform;
        heroicStoriesMiniGameLayoutElementTransform = heroicStoriesMiniGameLayoutElement.transform as RectTransform;

        // Setting the current game to GrowingTrees first turns the next transition into a
        // same-game case, so no hide/show event is sent and only the resize tween runs.
        currentMiniGame = MiniGameEnum.GrowingTrees;
        selectedRectTransform = cookingMiniGameLayoutElementTransform;
        LoadGrowingTreesGameNoSound();

        // All buttons are enabled, then the growing trees button is disabled because that game is
        // now showing.
        SetButtonsInteractable(true);
        growingTreesMiniGameButton.interactable = false;

        AddListenerToButton(showDebugPanel, ShowDebugPanel);

        // A badge shows when its PlayerPrefs key exists; the stored value is never read.
        cookingAttention.SetActive(PlayerPrefs.HasKey("cookAttention"));
        treesAttention.SetActive(PlayerPrefs.HasKey("treesAttention"));
        storiesAttention.SetActive(PlayerPrefs.HasKey("storiesAttention"));

        // ToBinary keeps the DateTime kind, so long.Parse followed by DateTime.FromBinary restores
        // this local time.
        PlayerPrefs.SetString("MiniGamesLastEntered", System.DateTime.Now.ToBinary().ToString());
    }

    void Update()
    {
    }

    public void RemoveView()
    {
        dispatcher.RemoveListener(EventGlobal.E_UIMiniGamesSwitchMenuButtonName, ButtonName);
        dispatcher.RemoveListener(EventGlobal.E_UIMiniGamesSwitchMenuSetButtonsInteractable, SetButtonsOn);
        dispatcher.RemoveListener(EventGlobal.E_AppBackButton, OnExitClicked);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);
        dispatcher.RemoveListener(EventGlobal.E_CookAttentionShow, OnIngredientsAdded);
        dispatcher.RemoveListener(EventGlobal.E_StoriesAttentionShow, OnStoriesUnlocked);
        dispatcher.RemoveListener(EventGlobal.E_TreesAttentionShow, OnChestUnlocked);
        dispatcher.RemoveListener(EventGlobal.E_HeroicStoriesQuestOptionSelect, OnStoriesLock);
        dispatcher.RemoveListener(EventGlobal.E_TreesAttentionHide, OnChestOpened);
        dispatcher.RemoveListener(EventGlobal.E_GoToCookGame, LoadCookingGame);

        // Only the current game's screen gets a hide event, and false is the payload in every
        // case.
        switch (currentMiniGame)
        {
            case MiniGameEnum.Cooking:
                dispatcher.Dispatch(EventGlobal.E_UICanvasCookingScreenHide, false);
                break;
            case MiniGameEnum.GrowingTrees:
                dispatcher.Dispatch(EventGlobal.E_UIGrowingTreesScreenHide, false);
                break;
            case MiniGameEnum.HeroicStories:
                dispatcher.Dispatch(EventGlobal.E_HeroicStoriesHide, false);
                break;
        }
    }

    void ButtonName(IEvent data)
    {
        lastButton = (string)data.data;
    }

    /// <summary>
    /// lastButton must already be set by a ButtonName event. The checks stop at the first match, so
    /// an empty lastButton matches every name and only cooking stays disabled. If nothing matches,
    /// all three buttons stay enabled.
    /// </summary>
    void SetButtonsOn()
    {
        SetButtonsInteractable(true);

        if (cookingMiniGameButton.name.Contains(lastButton))
        {
            cookingMiniGameButton.interactable = false;
        }
        else if (growingTreesMiniGameButton.name.Contains(lastButton))
        {
            growingTreesMiniGameButton.interactable = false;
        }
        else if (heroicStoriesMiniGameButton.name.Contains(lastButton))
        {
            heroicStoriesMiniGameButton.interactable = false;
        }
    }

    private void SetButtonsInteractable(bool value)
    {
        cookingMiniGameButton.interactable = value;
        growingTreesMiniGameButton.interactable = value;
        heroicStoriesMiniGameButton.interactable = value;
    }

    private void LoadMiniGameTween(float duration, TweenCallback onComplete)
    {
        // Example: itemSize (300, 200) and selectedItemScale 1.5 give deselected ≈ 257.1 by 171.4
        // and selected ≈ 385.7 by 257.1. The widths add to 257.1 + 257.1 + 385.7 = 900 = 3 × 300,
        // so the row keeps its total size. With a scale of 1, all three items stay at itemSize.
        Vector2 targetDeselectedSizeDelta = itemSize * 3 / (2 + selectedItemScale);
        Vector2 targetSelectedSizeDelta = targetDeselectedSizeDelta * selectedItemScale;
        Func<bool, Vector2> GetTargetSizeDelta = (value) =>
        {
            return value ? targetSelectedSizeDelta : targetDeselectedSizeDelta;
        };

        // Append on the empty sequence starts at time 0 and the two Insert(0, ...) calls overlap
        // it, so all three items resize together over duration; onComplete runs once when they all
        // finish.
        Sequence tween = DOTween.Sequence();
        tween.Append(growingTreesMiniGameLayoutElementTransform.DOSizeDelta(GetTargetSizeDelta(growingTreesMiniGameLayoutElementTransform == selectedRectTransform), duration).SetEase(Ease.InOutSine));
        tween.Insert(0, cookingMiniGameLayoutElementTransform.DOSizeDelta(GetTargetSizeDelta(cookingMiniGameLayoutElementTransform == selectedRectTransform), duration).SetEase(Ease.InOutSine));
        tween.Insert(0, heroicStoriesMiniGameLayoutElementTransform.DOSizeDelta(GetTargetSizeDelta(heroicStoriesMiniGameLayoutElementTransform == selectedRectTransform), duration).SetEase(Ease.InOutSine));
        tween.OnComplete(onComplete);
    }    

    private void LoadCookingGame()
    {
        SFXManager.PlaySFX("menu_dissapear", null);
        SetButtonsInteractable(false);
        MiniGameTransition(MiniGameEnum.Cooking);
        // Must be assigned before LoadMiniGameTween, which reads it to choose the enlarged item.
        selectedRectTransform = cookingMiniGameLayoutElementTransform;

        // Deleting the key keeps the badge off at the next LoadView.
        PlayerPrefs.DeleteKey("cookAttention");
        cookingAttention.SetActive(false);

        // The completion callback does nothing, so the buttons stay disabled until the
        // SetButtonsInteractable event arrives.
        LoadMiniGameTween(0.5f, () =>
            {

            });
    }

    private void LoadGrowingTreesGame()
    {
        SFXManager.PlaySFX("menu_dissapear", null);
        LoadGrowingTreesGameNoSound();
    }

    /// <summary>
    /// LoadView calls this directly, so the opening state plays no menu sound.
    /// </summary>
    private void LoadGrowingTreesGameNoSound()
    {
        SetButtonsInteractable(false);
        MiniGameTransition(MiniGameEnum.GrowingTrees);
        selectedRectTransform = growingTreesMiniGameLayoutElementTransform;

        LoadMiniGameTween(0.5f, () =>
        {

        });
    }

    private void LoadHeroicStoriesGame()
    {
        SFXManager.PlaySFX("menu_dissapear", null);
        SetButtonsInteractable(false);
        MiniGameTransition(MiniGameEnum.HeroicStories);
        selectedRectTransform = heroicStoriesMiniGameLayoutElementTransform;

        LoadMiniGameTween(0.5f, () =>
        {

        });

    }

    /// <summary>
    /// Also subscribed to E_AppBackButton, so the device back button takes the same path.
    /// </summary>
    void OnExitClicked()
    {
        SFXManager.PlaySFX("exit_button", null);
        SetButtonsInteractable(false);

        GoBack(() =>
        {
            dispatcher.Dispatch(EventGlobal.E_UICanvasMiniGamesHideAndStartMenuShow);
        });
    }

    public void GoBack(UnityEngine.Events.UnityAction call)
    {
        // Example: after a call accepted at Time.time 10.0, a call at 10.6 is dropped (11.0 >
        // 10.6) and one at 11.0 goes through. Because the field starts at 0, calls in the first
        // second of play time are also dropped.
        if (AppBackButtonPauseTime + 1f > Time.time)
        {
            return;
        }

        AppBackButtonPauseTime = Time.time;
        // The action runs 0.2 s later as a coroutine on this MonoBehaviour, so it never runs if
        // the object is disabled or destroyed first.
        StartCoroutine(WaitAndDo(0.2f, call));
    }

    private IEnumerator WaitAndDo(float waitTime, UnityEngine.Events.UnityAction call)
    {        
        yield return new UnityEngine.WaitForSeconds(waitTime);        
        call.Invoke();
    }

    /// <summary>
    /// Each ordered pair of different games maps to one combined event. The payload is false when
    /// leaving growing trees or heroic stories and true when leaving cooking. When next equals
    /// current nothing is dispatched, but currentMiniGame is still assigned.
    /// </summary>
    void MiniGameTransition(MiniGameEnum nextMiniGame)
    {
        if (nextMiniGame == MiniGameEnum.Cooking && currentMiniGame == MiniGameEnum.GrowingTrees)
        {
            dispatcher.Dispatch(EventGlobal.E_UIGrowingTreesHideCookingShow, false);
        }
        else if (nextMiniGame == MiniGameEnum.Cooking && currentMiniGame == MiniGameEnum.HeroicStories)
        {
            dispatcher.Dispatch(EventGlobal.E_UIHeroicStoriesHideCookingShow, false);
        }
        else if (nextMiniGame == MiniGameEnum.HeroicStories && currentMiniGame == MiniGameEnum.GrowingTrees)
        {
            dispatcher.Dispatch(EventGlobal.E_UIGrowingTreesHideHeroicStoriesShow, false);
        }
        else if (nextMiniGame == MiniGameEnum.HeroicStories && currentMiniGame == MiniGameEnum.Cooking)
        {
            dispatcher.Dispatch(EventGlobal.E_UICookingHideHeroicStoriesShow, true);
        }
        else if (nextMiniGame == MiniGameEnum.GrowingTrees && currentMiniGame == MiniGameEnum.Cooking)
        {
            dispatcher.Dispatch(EventGlobal.E_UICookingHideGrowingTreesShow, true);
        }
        else if (nextMiniGame == MiniGameEnum.GrowingTrees && currentMiniGame == MiniGameEnum.HeroicStories)
        {
            dispatcher.Dispatch(EventGlobal.E_UIHeroicStoriesHideGrowingTreesShow, true);
        }

        currentMiniGame = nextMiniGame;
    }

    public void OnTutorialScreenShow(IEvent eventData)
    {
        TutorialOverlayObjectModel tutorialOverlay = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(tutorialOverlay.Screen, tutorialOverlay.CanvasOrder, true);
    }

    public void OnTutorialScreenHide(IEvent eventData)
    {
        TutorialOverlayObjectModel tutorialOverlay = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(tutorialOverlay.Screen, tutorialOverlay.CanvasOrder, false);
    }

    public void SetTutorialObjectsCanvasEnabled(TutorialScreen objects, int order, bool overlay)
    {
        // Only the MiniGamesMenuCooking screen has an object here; any other TutorialScreen value
        // is ignored.
        if (objects == TutorialScreen.MiniGamesMenuCooking)
        {
            SetCanvasRenderMode(cookingButtonCanvas, order, overlay);
        }
    }

    private void SetCanvasRenderMode(Canvas canvas, int order, bool overlay)
    {
        // Turning overrideSorting off returns the canvas to its parent's order. The earlier
        // sortingOrder stays set but is not used until overlay is turned on again.
        if (!overlay)
        {
            canvas.overrideSorting = false;
        }
        else
        {
            canvas.overrideSorting = true;
            // With overrideSorting on, the cooking button canvas draws at the given order, which
            // sets its depth against the tutorial overlay.
            canvas.sortingOrder = order;
        }
    }

    /// <summary>
    /// These three handlers only turn badges on and write no PlayerPrefs key. The two handlers
    /// below also delete their key, so the badge stays off at the next LoadView.
    /// </summary>
    void OnIngredientsAdded()
    {
        cookingAttention.SetActive(true);
    }

    void OnChestUnlocked()
    {
        treesAttention.SetActive(true);
    }

    void OnStoriesUnlocked()
    {
        storiesAttention.SetActive(true);
    }

    /// <summary>
    /// Runs on E_HeroicStoriesQuestOptionSelect.
    /// </summary>
    void OnStoriesLock()
    {
        PlayerPrefs.DeleteKey("storiesAttention");
        storiesAttention.SetActive(false);
    }

    void OnChestOpened()
    {
        PlayerPrefs.DeleteKey("treesAttention");
        treesAttention.SetActive(false);
    }

    private void ShowDebugPanel()
    {
        dispatcher.Dispatch(EventGlobal.E_UICanvasDebugShow);
    }
}
