/*
 * Mirrors the cooking model on screen and turns clicks into dispatcher events. LoadView shows the
 * ingredient inventory, wires the buttons and dispatcher listeners, and points Zalvolio's camera
 * at a render texture. RemoveView takes the dispatcher listeners off and frees that texture.
 * Clicks only dispatch events; new state comes back through E_UpdateCookingView into UpdateView,
 * which rebuilds the slot and sweet objects, swaps the cook-type buttons and toggles cook, feed,
 * lock and price widgets. The cook coroutine waits for the Feed state, which only SwitchToFeed
 * sets. Tutorial events lift chosen canvases by overriding their sorting order.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using strange.extensions.dispatcher.eventdispatcher.api;
using DG.Tweening;
using System;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Analytics;
using UnityEngine.Playables;

/// <summary>
/// Screen view for the cooking mini-game: two ingredient slots, three cook types, and a result
/// sweet that is fed to Zalvolio. All game state arrives through CookModel in UpdateView; this class
/// only mirrors it.
/// </summary>
public class UICookingScreenView : UIMiniGameBaseView
{
    /// <summary>
    /// Drives the "greetings", "idleTime", "waiting", "eat" and "reaction" parameters used across
    /// this class.
    /// </summary>
    [Header("Zalvolio")]
    [SerializeField] private Animator zalvolioController;
    [SerializeField] private Camera zalvolioCamera;
    [SerializeField] private RawImage zalvolioImage;
    [SerializeField] private Transform zalvolioFeedTextPosition;

    [Header("Text")]
    [SerializeField] private string cookButtonLocalizationKey = "cooking_BtnCook";
    [SerializeField] private string feedButtonLocalizationKey = "cooking_BtnFeed";
    [SerializeField] private Text cookButtonText;
    [SerializeField] private Text feedButtonText;

    [Header("Buttons")]
    [SerializeField] private Button cookButton;
    [SerializeField] private Button switchBakingButton;
    [SerializeField] private Button switchMixingButton;
    [SerializeField] private Button switchGlazingButton;
    [SerializeField] private Button feedButton;
    [SerializeField] private Button firstSlotButton;
    [SerializeField] private Button secondSlotButton;
    [SerializeField] private Button recipeBookButton;

    [Header("Data")]
    [SerializeField] private Text resultSweetText;
    [SerializeField] private Text unlockedRecipesCounterText;
    /// <summary>
    /// Composite format given the unlocked count as {0} and the total as {1}; for example "{0}/{1}"
    /// with 5 and 20 shows "5/20".
    /// </summary>
    [SerializeField] private string unlockedRecipesCounterFormat;


    [Header("Prefab Parents")]
    [SerializeField] private Transform inventoryViewParent;
    [SerializeField] private Transform firstIngredientParent;
    [SerializeField] private Transform secondIngredientParent;
    [SerializeField] private Transform resultSweetParent;

    [Header("Cook Type Button Animation GO")]
    [SerializeField] private RectTransform bakeRect;
    [SerializeField] private RectTransform mixRect;
    [SerializeField] private RectTransform glazeRect;
    [SerializeField] private RectTransform bakeRectEndPosition;
    [SerializeField] private RectTransform mixRectEndPosition;
    [SerializeField] private RectTransform glazeRectEndPosition;
    [SerializeField] private float animationDuration;
    /// <summary>
    /// The selected cook-type button is tweened to this scale, and the one it replaces goes back to
    /// scale one.
    /// </summary>
    [SerializeField] private float selectedCookTypeScale;

    [SerializeField] private GameObject bakeUnlockedImage;
    [SerializeField] private GameObject bakeLockedImage;

    [SerializeField] private GameObject glazeLockedImage;
    [SerializeField] private GameObject glazeUnlockedImage;

    [SerializeField] private Text bakePrice;
    [SerializeField] private Text glazePrice;

    [Space(10)]
    [SerializeField] private Animator mixCookAnimator;
    [SerializeField] private Animator bakeCookAnimator;
    [SerializeField] private Animator glazeCookAnimator;
    [SerializeField] private ParticleSystem cookParticle;
    /// <summary>
    /// Used twice in AnimateCook: as the fade time of the sweet image and as the wait before the
    /// particle starts.
    /// </summary>
    [SerializeField] private float particleDelay;
    /// <summary>
    /// Wait after the particle starts before blocking ends and E_Cook is dispatched.
    /// </summary>
    [SerializeField] private float cookCommandDelay;

    /// <summary>
    /// Active from the start of AnimateCook until just before E_Cook, so clicks are blocked during
    /// the cook animation.
    /// </summary>
    [SerializeField] private GameObject blockRaycast;

   
    /// <summary>
    /// A shared material whose mask radii AnimateCook sets and tweens directly, so every Image
    /// using this material changes together.
    /// </summary>
    [SerializeField] private Material sweetAppearenceMaterial;
    [SerializeField] private Material sweetSilhouetteMaterial;


    [Header("Tutorial Objects")]
    [SerializeField] private Canvas inventoryCanvas;
    [SerializeField] private Canvas resultSweetCanvas;
    [SerializeField] private Canvas cookingTypesCanvas;


    #region private
    /// <summary>
    /// Starts at the enum's default value; UpdateView animates only when the model's type differs
    /// from it.
    /// </summary>
    private CookType selectedCookType;

    /// <summary>
    /// Each spawned object is renamed to the ID it shows, and that name is how later updates tell
    /// whether the object can be kept.
    /// </summary>
    private GameObject firstIngredientGO;
    private GameObject secondIngredientGO;
    private GameObject resultSweet;

    private float idleTime = 0f;
    /// <summary>
    /// Cook or Feed, set only by SwitchToCook and SwitchToFeed; AnimateCook polls it to know when
    /// the result has arrived.
    /// </summary>
    private CookViewState state;

    #endregion

    public void LoadView()
    {
        // The parent transform travels as the event data so the inventory view is built under it.
        dispatcher.Dispatch(EventGlobal.E_UIIngredientsInventoryShow, inventoryViewParent);
        AddListenerToButton(cookButton, OnCookButtonClicked);
        AddListenerToButton(switchBakingButton, OnSwitchBakingButtonClicked);
        AddListenerToButton(switchGlazingButton, OnSwitchGlazingButtonClicked);
        AddListenerToButton(switchMixingButton, OnSwitchMixingButtonClicked);

        AddListenerToButton(feedButton, OnFeedButtonClicked);
        AddListenerToButton(firstSlotButton, () => OnSlotButtonClicked(CookingSlotId.First));
        AddListenerToButton(secondSlotButton, () => OnSlotButtonClicked(CookingSlotId.Second));
        AddListenerToButton(recipeBookButton, OpenRecipeBook);

        // These four listeners are the ones RemoveView removes.
        dispatcher.AddListener(EventGlobal.E_UpdateCookingView, UpdateViewEvent);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);
        dispatcher.AddListener(EventGlobal.E_AddSunEnergy, ShowFeedEnergy);
        cookButtonText.text = LocalizationManager.GetText(cookButtonLocalizationKey);
        feedButtonText.text = LocalizationManager.GetText(feedButtonLocalizationKey);

        // Zalvolio is drawn by his own camera into a 1024x1024 texture with a 24-bit depth buffer, and
        // the RawImage shows that texture inside the UI.
        RenderTexture renderTexture = new RenderTexture(1024, 1024, 24);
        zalvolioCamera.targetTexture = renderTexture;
        zalvolioImage.texture = renderTexture;
        
        
        // Zalvolio has about a 50% chance of greeting the player on entry.
        zalvolioController.SetBool("greetings", UnityEngine.Random.Range(0f, 1f) > 0.5f);
    }

    private IEnumerator WaitAndDo(float waitTime, UnityAction call)
    {
        yield return new WaitForSeconds(waitTime);
        call();
    }

    private void Update()
    {
        // idleTime is reset by cook and feed clicks. After more than 60 seconds without one, Zalvolio
        // plays "waiting" and the count starts again.
        idleTime += Time.deltaTime;
        // The animator gets the running count every frame, not only when the 60-second trigger
        // fires.
        zalvolioController.SetFloat("idleTime", idleTime);
        if (idleTime > 60f)
        {
            zalvolioController.SetTrigger("waiting");
            idleTime = 0f;
        }
    }

    public void UpdateIngredientSlots(Ingredient first, Ingredient second)
    {
        // A slot is rebuilt only when the ingredient ID differs from the current object's name;
        // the same ingredient again keeps the existing object, and null clears the slot.
        if (first != null && (firstIngredientGO == null || first.ID != firstIngredientGO.name))
        {
            Destroy(firstIngredientGO);
            firstIngredientGO = Instantiate(first.Prefab, firstIngredientParent);
            firstIngredientGO.name = first.ID;
        }
        else if (first == null)
        {
            Destroy(firstIngredientGO);
            firstIngredientGO = null;
        }

        if (second != null && (secondIngredientGO == null || second.ID != secondIngredientGO.name))
        {
            Destroy(secondIngredientGO);
            secondIngredientGO = Instantiate(second.Prefab, secondIngredientParent);
            secondIngredientGO.name = second.ID;
        }
        else if (second == null)
        {
            Destroy(secondIngredientGO);
            secondIngredientGO = null;
        }
    }

    private void UpdateRecipesCounter(int unlocked, int all)
    {
        // For example, with the format "{0} of {1}", 3 and 12 produce "3 of 12".
        unlockedRecipesCounterText.text = string.Format(unlockedRecipesCounterFormat, unlocked, all);
    }


    public void SwitchToFeed()
    {
        feedButton.gameObject.SetActive(true);
        cookButton.gameObject.SetActive(false);
        // Setting Feed releases the WaitUntil in a running AnimateCook.
        state = CookViewState.Feed;
    }

    public void SwitchToCook()
    {
        feedButton.gameObject.SetActive(false);
        cookButton.gameObject.SetActive(true);
        state = CookViewState.Cook;
    }

    /// <summary>
    /// Dispatcher listeners are removed and Zalvolio's render texture destroyed here. Listeners
    /// added to buttons with AddListenerToButton are not touched.
    /// </summary>
    public void RemoveView()
    {
        dispatcher.RemoveListener(EventGlobal.E_UpdateCookingView, UpdateViewEvent);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);
        dispatcher.RemoveListener(EventGlobal.E_AddSunEnergy, ShowFeedEnergy);
        Destroy(zalvolioImage.texture);
    }

    private void OnCookButtonClicked()
    {
        SFXManager.PlaySFX("cook");
        SFXManager.PlaySFX("cooking");
        // Resets the Update counter, so the "waiting" trigger is pushed back a full 60 seconds.
        idleTime = 0;
        StartCoroutine(AnimateCook());
    }

    private void OnFeedButtonClicked()
    {
        SFXManager.PlaySFX("button_sound");
        idleTime = 0;
        zalvolioController.SetTrigger("eat");
        // Feeding only dispatches; any follow-up state comes back through the dispatcher.
        dispatcher.Dispatch(EventGlobal.E_FeedZalvolio);
    }


    private void OnSwitchMixingButtonClicked()
    {
        SFXManager.PlaySFX("card_apear");
        // The type is not changed here; the button animation runs only when UpdateView later
        // receives a model with the new type.
        dispatcher.Dispatch(EventGlobal.E_SwitchCookingType, CookType.Mixing);
    }

    private void OnSwitchBakingButtonClicked()
    {
        SFXManager.PlaySFX("card_apear");
        dispatcher.Dispatch(EventGlobal.E_SwitchCookingType, CookType.Baking);
    }

    private void OnSwitchGlazingButtonClicked()
    {
        SFXManager.PlaySFX("card_apear");
        dispatcher.Dispatch(EventGlobal.E_SwitchCookingType, CookType.Glazing);
    }

    private void OnSlotButtonClicked(CookingSlotId slotId)
    {
        SFXManager.PlaySFX("switch_cell");
        // Asks for the ingredient in that slot to go back to the inventory; the slot is cleared by
        // the following UpdateView.
        dispatcher.Dispatch(EventGlobal.E_RemoveIngredientToInventory, slotId);
    }

    #region Animate switching buttons

    /// <summary>
    /// Called by UpdateView only when next differs from selectedCookType. Worked case: Baking is
    /// selected at spot A and Mixing sits at spot B; switching to Mixing sets mixRectEndPosition to
    /// A and bakeRectEndPosition to B, then the bake button moves to B at scale one and the mix
    /// button moves to A and grows.
    /// </summary>
    private void AnimateSwitchingTypes(CookType next)
    {
        RectTransform currentRect = null;
        RectTransform nextRect = null;
        RectTransform currentEndPos = null;
        RectTransform nextEndPos = null;

        switch (selectedCookType)
        {
            case CookType.Baking:
                currentRect = bakeRect;
                currentEndPos = bakeRectEndPosition;
                break;
            case CookType.Glazing:
                currentRect = glazeRect;
                currentEndPos = glazeRectEndPosition;
                break;
            case CookType.Mixing:
                currentRect = mixRect;
                currentEndPos = mixRectEndPosition;
                break;
            default:
                break;
        }
        switch (next)
        {
            case CookType.Baking:
                nextRect = bakeRect;
                nextEndPos = bakeRectEndPosition;
                // The next button's field takes the current button's spot here; the third switch
                // below gives the current button's field the next button's old spot.
                bakeRectEndPosition = currentEndPos;
                break;
            case CookType.Glazing:
                nextRect = glazeRect;
                nextEndPos = glazeRectEndPosition;
                glazeRectEndPosition = currentEndPos;
                break;
            case CookType.Mixing:
                nextRect = mixRect;
                nextEndPos = mixRectEndPosition;
                mixRectEndPosition = currentEndPos;
                break;
            default:
                break;
        }
        switch (selectedCookType)
        {
            case CookType.Baking:
                bakeRectEndPosition = nextEndPos;
                break;
            case CookType.Glazing:
                glazeRectEndPosition = nextEndPos;
                break;
            case CookType.Mixing:
                mixRectEndPosition = nextEndPos;
                break;
            default:
                break;
        }
        // Easing X with InSine and Y with OutSine gives each button a curved path instead of a
        // straight line.
        currentRect.DOAnchorPosX(nextEndPos.anchoredPosition.x, animationDuration).SetEase(Ease.InSine);
        currentRect.DOAnchorPosY(nextEndPos.anchoredPosition.y, animationDuration).SetEase(Ease.OutSine);
        nextRect.DOAnchorPosX(currentEndPos.anchoredPosition.x, animationDuration).SetEase(Ease.InSine);
        nextRect.DOAnchorPosY(currentEndPos.anchoredPosition.y, animationDuration).SetEase(Ease.OutSine);

        currentRect.DOScale(Vector3.one, animationDuration).SetEase(Ease.OutQuad);
        nextRect.DOScale(Vector3.one * selectedCookTypeScale, animationDuration).SetEase(Ease.InQuad);

        // The outgoing button is drawn above its siblings while it moves.
        currentRect.SetAsLastSibling();

        // Set last, because the switches above read the old selectedCookType.
        selectedCookType = next;
    }
    #endregion

    private void UpdateButtons()
    {
        // Every button is enabled, then the selected type's button is disabled, so the active type
        // cannot be picked again.
        switchMixingButton.interactable = true;
        switchBakingButton.interactable = true;
        switchGlazingButton.interactable = true;


        if (GetCookTypeButton(selectedCookType) != null)
            GetCookTypeButton(selectedCookType).interactable = false;
        else
            Debug.LogError("UICookingScreenView selectedButton == null");
    }

    private IEnumerator AnimateCook()
    {
        blockRaycast.SetActive(true);
        // Each type plays its own animator trigger and sound; Glazing and Mixing share the
        // "beater" sound.
        switch (selectedCookType)
        {
            case CookType.Baking:
                bakeCookAnimator.SetTrigger("Cook");
                SFXManager.PlaySFX("microwave");
                break;
            case CookType.Glazing:
                glazeCookAnimator.SetTrigger("Cook");
                SFXManager.PlaySFX("beater");
                break;
            case CookType.Mixing:
                mixCookAnimator.SetTrigger("Cook");
                SFXManager.PlaySFX("beater");
                break;
            default:
                yield break;
        }
        var sweetImage = resultSweet.GetComponent<Image>();
        if (sweetImage != null)
        {
            // The current sweet fades out over the same time the coroutine waits before the
            // particle.
            sweetImage.DOFade(0, particleDelay);
        }
        else
        {
            Log.Warning(resultSweet.name + " has no image in root");
        }

        yield return new WaitForSeconds(particleDelay);
        cookParticle.gameObject.SetActive(true);
        // Rewinding to zero makes the particle replay from the start on each cook.
        cookParticle.time = 0f;
        cookParticle.Play();

        yield return new WaitForSeconds(cookCommandDelay);

        blockRaycast.SetActive(false);
        // UpdateView can replace resultSweet while this coroutine waits, so the Image is looked up
        // again.
        sweetImage = resultSweet.GetComponent<Image>();
        if (sweetImage != null)
        {
            sweetImage.material = sweetAppearenceMaterial;
        }
        else
        {
            Log.Warning(resultSweet.name + " has no image in root");
        }

        // Both radii start at 0 before E_Cook, so the new sweet's mask starts from the same point
        // every time.
        sweetAppearenceMaterial.SetFloat("_MaskRadius", 0);
        sweetAppearenceMaterial.SetFloat("_SoftMaskRadius", 0);

        dispatcher.Dispatch(EventGlobal.E_Cook);

        // Waits while the view stays in Cook, then tweens both radii from 0 to 1 over 4 seconds.
        yield return new WaitUntil(() => state == CookViewState.Feed);
        sweetAppearenceMaterial.DOFloat(1, "_MaskRadius", 4);
        sweetAppearenceMaterial.DOFloat(1, "_SoftMaskRadius", 4);
    }

    private void UpdateViewEvent(IEvent eventData)
    {
        // Only CookModel data is accepted; any other payload is logged and ignored.
        if (eventData.data is CookModel)
        {
            UpdateView(eventData.data as CookModel);
        }
        else
        {
            Debug.LogError("UICookingScreenView.UpdateViewEvent: eventData.data == NULL");
        }
    }

    public void UpdateView(CookModel cookModel)
    {

        UpdateIngredientSlots(cookModel.FirstIngredient, cookModel.SecondIngredient);
        UpdateRecipesCounter(cookModel.recipeBook.UnlockedRecipesCount, cookModel.recipeBook.RecipesCount);

        // The type animation runs before UpdateButtons, which reads the selectedCookType it
        // updates.
        if (selectedCookType != cookModel.cookType) AnimateSwitchingTypes(cookModel.cookType);

        UpdateButtons();

        // The result sweet has priority over a selected recipe, which has priority over the
        // placeholder icons; only the result case switches to Feed and sets the reaction.
        if (cookModel.ResultSweet != null)
        {
            SwitchToFeed();
            resultSweetText.text = cookModel.ResultSweet.FullName;

            if (resultSweet == null || resultSweet.name != cookModel.ResultSweet.ID)
            {
                Destroy(resultSweet);
                resultSweet = Instantiate(Resources.Load<GameObject>(cookModel.ResultSweet.PrefabRefference), resultSweetParent);
                resultSweet.name = cookModel.ResultSweet.ID;

                // Material
                var image = resultSweet.GetComponent<Image>();
                if (image != null)
                {
                    // A cooked result uses the appearance material that AnimateCook's mask tween
                    // drives.
                    image.material = sweetAppearenceMaterial;
                }
            }
            // Zalvolio's reaction comes from the cooked sweet. It is set only while a result is
            // present.
            zalvolioController.SetInteger("reaction", cookModel.ResultSweet.Reaction);
        }
        else if (cookModel.SelectedRecipeSweet != null)
        {
            if (resultSweet == null || resultSweet.name != cookModel.SelectedRecipeSweet.ID)
            {
                Destroy(resultSweet);
                resultSweet = Instantiate(Resources.Load<GameObject>(cookModel.SelectedRecipeSweet.PrefabRefference), resultSweetParent);
                resultSweet.name = cookModel.SelectedRecipeSweet.ID;

                // Material
                var image = resultSweet.GetComponent<Image>();
                if (image != null)
                {
                    // A selected but uncooked recipe is shown with the silhouette material.
                    image.material = sweetSilhouetteMaterial;
                }
            }
            resultSweetText.text = cookModel.SelectedRecipeSweet.Name;
        }
        else
        {
            // Both ingredients present with no result and no recipe shows the unknown-recipe
            // prefab; otherwise the book icon is shown.
            if (cookModel.FirstIngredient != null && cookModel.SecondIngredient != null)
            {
                if (resultSweet == null || resultSweet.name != "unknown recipe")
                {
                    Destroy(resultSweet);
                    resultSweet = Instantiate(Resources.Load<GameObject>("Prefabs/Cooking/Sweets/unknownRecipe"), resultSweetParent);
                    resultSweet.name = "unknown recipe";
                }
            }
            else if (resultSweet == null || resultSweet.name != "recipe book")
            {
                Destroy(resultSweet);
                resultSweet = Instantiate(Resources.Load<GameObject>("Prefabs/Cooking/Sweets/bookIcon"), resultSweetParent);
                resultSweet.name = "recipe book";
            }

            SwitchToCook();
            // The text is "?" only when both slots are filled, matching the unknown-recipe icon.
            resultSweetText.text = (cookModel.FirstIngredient == null || cookModel.SecondIngredient == null)
                        ? string.Empty : "?";
        }

        // The locked and unlocked images for each type are exact opposites, and the price is shown
        // only while the type is locked.
        bakeLockedImage.SetActive(!cookModel.BakeUnlocked);
        bakeUnlockedImage.SetActive(cookModel.BakeUnlocked);
        glazeLockedImage.SetActive(!cookModel.GlazeUnlocked);
        glazeUnlockedImage.SetActive(cookModel.GlazeUnlocked);
        // The prices for Bake (50) and Glaze (75) are CookModel's constants.
        bakePrice.text = cookModel.BakeUnlocked? string.Empty : CookModel.BAKE_PRICE.ToString();
        glazePrice.text = cookModel.GlazeUnlocked ? string.Empty : CookModel.GLAZE_PRICE.ToString();
        bakePrice.gameObject.SetActive(!cookModel.BakeUnlocked);
        glazePrice.gameObject.SetActive(!cookModel.GlazeUnlocked);

        // Cooking is allowed only when both slots hold an ingredient.
        cookButton.interactable = cookModel.FirstIngredient != null && cookModel.SecondIngredient != null;
    }

    private Button GetCookTypeButton(CookType type)
    {
        switch (type)
        {
            case CookType.Baking:
                return switchBakingButton;
            case CookType.Mixing:
                return switchMixingButton;
            case CookType.Glazing:
                return switchGlazingButton;
            default:
                // Any other value returns null, which UpdateButtons logs instead of disabling a
                // button.
                return null;
        }
    }

    //----------------------
    // Book

    void OpenRecipeBook()
    {
        dispatcher.Dispatch(EventGlobal.E_UIRecipeBookShow);
    }

    public void OnTutorialScreenShow(IEvent eventData)
    {
        // The event data must be a TutorialOverlayObjectModel, naming the screen part and the
        // sorting order to use.
        TutorialOverlayObjectModel model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen, model.CanvasOrder, true);
    }

    public void OnTutorialScreenHide(IEvent eventData)
    {
        TutorialOverlayObjectModel model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen, model.CanvasOrder, false);
    }

    public void SetTutorialObjectsCanvasEnabled(TutorialScreen objects, int order, bool overlay)
    {
        // TutorialScreen values other than these three leave all canvases unchanged.
        switch (objects)
        {
            case TutorialScreen.CookingFeed:
                SetCanvasRenderMode(resultSweetCanvas, order, overlay);
                break;
            case TutorialScreen.CookingInventory:
                SetCanvasRenderMode(inventoryCanvas, order, overlay);
                break;
            case TutorialScreen.CookingTypes:
                SetCanvasRenderMode(cookingTypesCanvas, order, overlay);
                break;
        }
    }

    void SetCanvasRenderMode(Canvas canvas, int order, bool overlay)
    {
        // Overlay on overrides sorting with the given order, so the canvas draws at that order;
        // overlay off drops the override and the canvas follows its parent's sorting again.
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

    public void ShowFeedEnergy(IEvent eventData)
    {
        // The event data must be a boxed int, the amount of energy shown.
        int value = (int)eventData.data;
        ShowFloatingText(value.ToString());
    }

    private void ShowFloatingText(string value)
    {
        var feedText = Instantiate(Resources.Load<FloatingText>("Prefabs/Score"));
        // Parented without keeping the world position, then moved onto the anchor's world
        // position; the text is destroyed after 5 seconds.
        feedText.transform.SetParent(zalvolioFeedTextPosition, false);
        feedText.SetText(value);
        feedText.transform.position = zalvolioFeedTextPosition.position;
        Destroy(feedText.gameObject, 5f);
    }
}
