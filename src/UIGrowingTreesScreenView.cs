/*
 * Runs the tree-field mini-game screen. Every 0.2 s it asks for the field state, and each
 * SweetTreeField that comes back redraws the cell sprites, swaps tree prefabs with cross-fades and
 * updates a growth slider for each tree. A click on a cell or tree stores the selected cell, arms
 * a one-shot countdown popup and forwards the action as an event. Harvest results come back as
 * ingredient lists, which spawn staggered "+N" popups at that cell. Pinch and swipe events change
 * a stored scroll position and the field scale, and Update copies the position to the ScrollRect
 * each frame. LoadView must run before any event arrives, because it subscribes the handlers,
 * fills the per-cell lists and starts the poll; RemoveView stops the poll and unsubscribes.
 */
using DG.Tweening;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGrowingTreesScreenView : UIMiniGameBaseView
{
    [Header("Harvest Ingredients")]
    [SerializeField] private UIHarvestIngredientsView harvestIngredients;
    [SerializeField] private Transform harvestIngredientsContainer;
    /// <summary>
    /// Template for the burst of leaves shown over a tree that has just turned Dead; each copy is
    /// destroyed 3 s after it is spawned.
    /// </summary>
    [SerializeField] private GameObject leavesParticle;

    [Header("Prefab Containers")]
    [SerializeField] private Transform inventoryContainer;
    [SerializeField] private Transform chestContainer;

    [Header("Unlock")]
    [SerializeField] private string unlockTextFormatLocalizationKey = "growingTrees_Unlock";
    [SerializeField] private Text unlockPriceText;
    [SerializeField] private UIBasePopUpView unlockPopUp;
    [SerializeField] private Button unlockPopUpCloseButton;
    [SerializeField] private Button popUpUnlockButton;
    [SerializeField] private Text popUpUnlockButtonText;
    [SerializeField] private string popUpUnlockButtonLocalizationKey = "growingTrees_BtnUnlock";
    /// <summary>
    /// Index of the cell that clicks, countdowns, unlocks and harvest popups refer to; a click sets
    /// it, and every field update overwrites it with SweetTreeField.SelectedCell.
    /// </summary>
    private int selectedCell;

    [Header("Cells")]
    [SerializeField] private Sprite unlockedCellSprite;
    [SerializeField] private Sprite lockedCellSprite;
    /// <summary>
    /// cellImages, cellButtons and cellHighlighters are indexed by cell id and need at least
    /// SweetTreeField.CELLS_COUNT entries, or the per-cell loops throw; LoadView only logs when the
    /// counts differ.
    /// </summary>
    [SerializeField] private List<Image> cellImages;
    [SerializeField] private List<Button> cellButtons;
    [SerializeField] private List<Image> cellHighlighters;
    /// <summary>
    /// Hidden template slider; a copy is parented to every growing tree and stored in
    /// treesGrowProgress.
    /// </summary>
    [SerializeField] private Slider growProgress;
    /// <summary>
    /// Prefab path currently shown in each cell; a cell is rebuilt only when the field reports a
    /// different path, so unchanged cells keep their instances between polls.
    /// </summary>
    private List<string> currentCellTreePrefabReferences = new List<string>(SweetTreeField.CELLS_COUNT);
    /// <summary>
    /// Tree instance for each cell, or null when the cell's path is empty.
    /// </summary>
    private List<GameObject> trees = new List<GameObject>(SweetTreeField.CELLS_COUNT);
    /// <summary>
    /// Slider of each growing tree; a null entry means no progress update for that cell.
    /// </summary>
    private List<Slider> treesGrowProgress = new List<Slider>(SweetTreeField.CELLS_COUNT);
    [SerializeField] private float treeTransitionDuration = 0.3f;
    /// <summary>
    /// Template for the countdown popup shown above a growing tree after it is clicked.
    /// </summary>
    [SerializeField] private UIHarvestIngredientsView timerTemplate;

    /// <summary>
    /// Set by a cell click and cleared by the next UpdateViewEvent that finds the selected cell
    /// growing, so the countdown appears once per click; a harvest also clears it.
    /// </summary>
    private bool showTimer;
    private Coroutine updateViewCoroutine;

    [Header("Zoom")]
    [SerializeField] private RectTransform field;
    [SerializeField] private float maxZoom;
    [SerializeField] private float minZoom;
    [SerializeField] private ScrollRect scrollRect;
    [SerializeField] private Canvas mainCanvas;
    /// <summary>
    /// Scroll position of the field, 0 to 1 on each axis, starting at the centre; drag and zoom
    /// only change this value, and Update pushes it to scrollRect.
    /// </summary>
    private Vector2 fieldNormalizedPosition = Vector2.one/2;
    /// <summary>
    /// isDrag stays true from a swipe event until its STSwipeEnd; isZoom likewise stays true until
    /// STZoomEnd and blocks dragging while set.
    /// </summary>
    private bool isDrag;
    private bool isZoom;

    [Header("Tutorial Objects")]
    [SerializeField] private Canvas inventoryCanvas;

  

   

    /// <summary>
    /// Must run before any field update, because UpdateViewEvent indexes the per-cell lists that
    /// are filled here with null placeholders. Each button gets a closure over its own copy of the
    /// index; capturing the loop variable i would give every button the final value.
    /// </summary>
    public void LoadView()
    {
        if (cellImages.Count != SweetTreeField.CELLS_COUNT ||
            cellButtons.Count != SweetTreeField.CELLS_COUNT ||
            cellHighlighters.Count != SweetTreeField.CELLS_COUNT)
        {
            Debug.LogError("UIGrowingTreesScreenView cells count doesn't match!!!");
        }

        // Starts the closing animation, so the unlock pop-up is inactive once its ClosingTime has
        // passed.
        UnlockPopUpHide();

        // Passes the containers as event data, so the seed inventory and chest are given their
        // parent transforms.
        dispatcher.Dispatch(EventGlobal.E_UISeedsInventoryShow, inventoryContainer);
        dispatcher.Dispatch(EventGlobal.E_UIChestShow, chestContainer);

        dispatcher.AddListener(EventGlobal.E_GrowingTreesUpdateView, UpdateViewEvent);
        // The unlock-popup event is answered directly by UnlockCell, which requests an unlock of
        // selectedCell.
        dispatcher.AddListener(EventGlobal.E_UnlockCellPopUpShow, UnlockCell);
        dispatcher.AddListener(EventGlobal.E_ShowGatheredIngredients, ShowGatheredIngredients);
        dispatcher.AddListener(EventGlobal.E_Zoom, OnZoom);
        dispatcher.AddListener(EventGlobal.E_Swipe, OnDrag);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.AddListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);

        // The three lists are cleared, so calling LoadView a second time keeps 12 entries each.
        currentCellTreePrefabReferences.Clear();
        trees.Clear();
        treesGrowProgress.Clear();
        for (int i = 0; i < SweetTreeField.CELLS_COUNT; i++)
        {
            int id = i;
            currentCellTreePrefabReferences.Add(null);
            trees.Add(null);
            treesGrowProgress.Add(null);
            AddListenerToButton(cellButtons[i], () => OnCellButtonClicked(id));
        }

        // Kept so that RemoveView can stop the 0.2 s poll.
        updateViewCoroutine = StartCoroutine(UpdateCoroutine());

        popUpUnlockButtonText.text = LocalizationManager.GetText(popUpUnlockButtonLocalizationKey);
    }

    /// <summary>
    /// Redraws the whole field from a SweetTreeField. It runs on every poll tick, so the costly
    /// rebuild is skipped for any cell whose prefab path hasn't changed.
    /// </summary>
    private void UpdateViewEvent(IEvent eventData)
    {
        SweetTreeField field = eventData.data as SweetTreeField;
        selectedCell = field.SelectedCell;
        if (showTimer)
        {
            // Only Plant, Sprout and Tree cells get a countdown; for any other status showTimer
            // stays set.
            if (field[selectedCell].status == SweetTreeCellStatus.Plant ||
            field[selectedCell].status == SweetTreeCellStatus.Sprout ||
            field[selectedCell].status == SweetTreeCellStatus.Tree)
            {
                // The popup takes the highlighter's anchored position, which places it over the
                // cell when both parents share the same layout.
                Vector2 position = cellHighlighters[selectedCell].GetComponent<RectTransform>().anchoredPosition;
                var view = Instantiate(timerTemplate, harvestIngredientsContainer);
                view.gameObject.SetActive(true);
                RectTransform rect = view.GetComponent<RectTransform>();
                rect.anchoredPosition = position;
                System.TimeSpan ts = field[selectedCell].TimeToFruitful;
                // Whole minutes and seconds are shown, so 1 h 5 min 3 s is displayed as "65:03".
                view.ApplyData(null, string.Format("{0:00}:{1:00}", (int)ts.TotalMinutes, ts.Seconds));
                view.Animate();
                showTimer = false;
            }
        }
        for (int i = 0; i < SweetTreeField.CELLS_COUNT; i++)
        {
            var tree = field[i];
            string prefabReference = tree.PrefabReference;
            cellImages[i].sprite = tree.status == SweetTreeCellStatus.Locked ? lockedCellSprite : unlockedCellSprite;
            // Rebuild only when the path changes; the new instance is parented beside the cell
            // button, not under it.
            if (currentCellTreePrefabReferences[i] != prefabReference)
            {
                // A null or empty path means no tree: go stays null and the old tree is only faded
                // out.
                GameObject go = string.IsNullOrEmpty(prefabReference) ? null : Instantiate(Resources.Load<GameObject>(prefabReference), cellButtons[i].transform.parent);
                if (go == null)
                {
                    treesGrowProgress[i] = null;
                }
                else
                {
                    // The added Button routes a click on the tree itself to OnCellButtonClicked
                    // for this cell.
                    var button = go.AddComponent<Button>();
                    int id = i;
                    AddListenerToButton(button, () => OnCellButtonClicked(id));
                }
                // The old tree fades out and is destroyed while the new one fades in; both fades
                // last treeTransitionDuration.
                ReplaceTrees(trees[i], go);
                if (go !=null && tree.status == SweetTreeCellStatus.Dead)
                {
                    PlayLeavesParticle(go.transform);
                }
                trees[i] = go;
                if (trees[i] != null)
                {
                    if (tree.status == SweetTreeCellStatus.Fruitful ||
                        tree.status == SweetTreeCellStatus.Dead)
                    {
                        // Fruitful and Dead trees take raycasts, so their added Button reacts to
                        // clicks, and their slider entry is cleared.
                        trees[i].GetComponent<Image>().raycastTarget = true;
                        treesGrowProgress[i] = null;
                    }
                }
                if (go != null)
                {
                   if ( tree.status == SweetTreeCellStatus.Plant ||
                        tree.status == SweetTreeCellStatus.Sprout ||
                        tree.status == SweetTreeCellStatus.Tree)
                    {
                        // The clone keeps the template's anchored position, and the tree's own
                        // position is then subtracted: a template at (0,-50) under a tree at
                        // (20,30) ends at (-20,-80) relative to the tree.
                        GameObject prefab = Instantiate(growProgress.gameObject, go.transform);
                        prefab.SetActive(true);
                        prefab.GetComponent<RectTransform>().anchoredPosition -= go.GetComponent<RectTransform>().anchoredPosition;
                        treesGrowProgress[i] = prefab.GetComponent<Slider>();
                    }
                }
                currentCellTreePrefabReferences[i] = prefabReference;
            }
            // Growing cells that were not rebuilt reach this point with their existing slider, so
            // progress refreshes on every poll; the stored path now equals prefabReference, so the
            // value is FruitfulProgress.
            if (treesGrowProgress[i] != null)
            {
                treesGrowProgress[i].value = currentCellTreePrefabReferences[i] == prefabReference ? tree.FruitfulProgress : 0;
            }
            // At most one highlighter is lit: the one for the selected cell, and only when that
            // cell isn't locked.
            cellHighlighters[i].enabled = i == selectedCell && tree.status != SweetTreeCellStatus.Locked;
        }
    }

    /// <summary>
    /// Undoes LoadView by stopping the poll and removing each listener it added.
    /// </summary>
    public void RemoveView()
    {
        StopCoroutine(updateViewCoroutine);
        dispatcher.RemoveListener(EventGlobal.E_GrowingTreesUpdateView, UpdateViewEvent);
        dispatcher.RemoveListener(EventGlobal.E_UnlockCellPopUpShow, UnlockCell);
        dispatcher.RemoveListener(EventGlobal.E_ShowGatheredIngredients, ShowGatheredIngredients);
        dispatcher.RemoveListener(EventGlobal.E_Zoom, OnZoom);
        dispatcher.RemoveListener(EventGlobal.E_Swipe, OnDrag);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenShow, OnTutorialScreenShow);
        dispatcher.RemoveListener(EventGlobal.E_TutorialScreenHide, OnTutorialScreenHide);

    }
    IEnumerator WaitAndDo(float waitTime, UnityAction call)
    {
        yield return new WaitForSeconds(waitTime);
        call();
    }
    /// <summary>
    /// Shared by the cell buttons and the tree buttons: it stores the cell, arms the one-shot
    /// countdown and forwards the action with the cell index as data.
    /// </summary>
    private void OnCellButtonClicked(int id)
    {
        selectedCell = id;
        showTimer = true;
        dispatcher.Dispatch(EventGlobal.E_MakeActionToCell, id);
    }
    /// <summary>
    /// Runs five times a second while the screen is loaded; it only requests a refresh, and the
    /// drawing happens in UpdateViewEvent.
    /// </summary>
    IEnumerator UpdateCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            dispatcher.Dispatch(EventGlobal.E_InitiateGrowingTreesViewUpdating);
        }
    }

    /// <summary>
    /// The event data must be a boxed int cost; the cast throws for any other type.
    /// </summary>
    private void UnlockPopUpShow(IEvent eventdata)
    {
        int cost = (int)eventdata.data;
        unlockPopUp.gameObject.SetActive(true);
        unlockPopUp.AnimateOpening();
        unlockPriceText.text = string.Format(LocalizationManager.GetText(unlockTextFormatLocalizationKey), cost);
    }
    /// <summary>
    /// The pop-up stays active while its closing animation plays and is deactivated after
    /// ClosingTime seconds.
    /// </summary>
    private void UnlockPopUpHide()
    {
        unlockPopUp.AnimateClosing();
        StartCoroutine(DelayedAction(unlockPopUp.ClosingTime, () => { unlockPopUp.gameObject.SetActive(false); }));
    }
    /// <summary>
    /// Invokes action after delay seconds; a null action is skipped.
    /// </summary>
    private IEnumerator DelayedAction(float delay, UnityAction action)
    {
        yield return new WaitForSeconds(delay);
        action?.Invoke();
    }
    /// <summary>
    /// Answers the unlock-popup event by dispatching an unlock request, with the selectedCell index
    /// as data.
    /// </summary>
    private void UnlockCell()
    {
        dispatcher.Dispatch(EventGlobal.E_UnlockCell, selectedCell);
    }

    /// <summary>
    /// Clears the countdown flag first, even for a null or empty list, then counts duplicates: A,
    /// A, B becomes A 2 and B 1, shown as "+2" and "+1".
    /// </summary>
    private void ShowGatheredIngredients(IEvent eventData)
    {
        showTimer = false;
        List<Ingredient> ingredients = eventData.data as List<Ingredient>;
        if (ingredients == null || ingredients.Count == 0) return;

        Dictionary<Ingredient, int> ingredientsCount = new Dictionary<Ingredient, int>();
        foreach (var item in ingredients)
        {
            if (ingredientsCount.ContainsKey(item))
            {
                ingredientsCount[item]++;
            }
            else
            {
                ingredientsCount.Add(item, 1);
            }
        }

        StartCoroutine(GatheredIngredientsAnimation(ingredientsCount));

    }

    /// <summary>
    /// Every popup starts at the selected cell's highlighter, whose position is read once. Each
    /// waits half of its own Duration before the next one spawns, so with Duration 1 they appear
    /// 0.5 s apart while the earlier ones are still rising.
    /// </summary>
    private IEnumerator GatheredIngredientsAnimation(Dictionary<Ingredient, int> ingredientsCount)
    {
        Vector2 position = cellHighlighters[selectedCell].GetComponent<RectTransform>().anchoredPosition;
        foreach (var item in ingredientsCount.Keys)
        {
            var view = Instantiate(harvestIngredients, harvestIngredientsContainer);
            view.gameObject.SetActive(true);
            RectTransform rect = view.GetComponent<RectTransform>();
            rect.anchoredPosition = position;
            view.ApplyData(item.Prefab, string.Format("+{0}", ingredientsCount[item]));
            view.Animate();
            yield return new WaitForSeconds(0.5f*view.Duration);
        }
    }

    /// <summary>
    /// DOKill stops any fade still running on that image from an earlier swap, so two tweens never
    /// drive its alpha at once.
    /// </summary>
    private void ReplaceTrees(GameObject current, GameObject next)
    {
        if(current != null)
        {          
            var image = current.GetComponent<Image>();
            if(image != null)
            {
                image.DOKill();
                // The old tree is destroyed only after its fade-out completes.
                image.DOFade(0f, treeTransitionDuration).OnComplete(() => { Destroy(current); });
            }
        }
        if (next != null)
        {
            var image2 = next.GetComponent<Image>();
            if (image2 != null)
            {
                image2.DOKill();
                // The new tree keeps its colour but starts fully transparent, then fades in.
                image2.color = new Color(image2.color.r, image2.color.g, image2.color.b, 0);
                image2.DOFade(1f, treeTransitionDuration);
            }
        }
    }

    /// <summary>
    /// The particle is parented to the tree so it moves with it, and it is destroyed 3 s later.
    /// </summary>
    private void PlayLeavesParticle(Transform transform)
    {
        GameObject go = Instantiate(leavesParticle, transform);
        go.SetActive(true);
        StartCoroutine(DelayedAction(3, () => { Destroy(go); }));
    }

    /// <summary>
    /// Pans by turning a screen delta into a step of the 0–1 scroll position. The viewport delta
    /// times the canvas size gives canvas units, and dividing by how far the scaled field exceeds
    /// the canvas gives the step. Example: a 1000-wide canvas and a 2000-wide field at scale 1 give
    /// difsize 1000, so a rightward drag across a tenth of the screen is 100 units and lowers x by
    /// 0.1.
    /// </summary>
    private void OnDrag(IEvent eventData)
    {
        SwipeModel model = eventData.data as SwipeModel;
        // isDrag is updated before the zoom check, so a swipe end is recorded even during a pinch.
        isDrag = model.state != MainContextInput.stateTouch.STSwipeEnd;
        if (isZoom) return;
        Vector2 realsize = field.sizeDelta*field.localScale.x;
        RectTransform cr = mainCanvas.GetComponent<RectTransform>();
        Vector2 difsize = realsize - cr.sizeDelta;
        Vector2 mouseNormalizedPosition = mainCanvas.worldCamera.ScreenToViewportPoint(model.point1Delta);
        Vector2 pointerDelta = mouseNormalizedPosition.Scaled(cr.sizeDelta);
        this.fieldNormalizedPosition = (this.fieldNormalizedPosition - pointerDelta.ScaledReverce(difsize)).Clamp01();
    }

    /// <summary>
    /// Pinch zoom that keeps the field point under the pinch midpoint fixed and also pans with the
    /// midpoint's movement; only STZoom events change the view, and the other states just update
    /// isZoom.
    /// </summary>
    private void OnZoom(IEvent eventData)
    {
        ZoomModel model = eventData.data as ZoomModel;
        isZoom = model.state != MainContextInput.stateTouch.STZoomEnd;
        if (model.state != MainContextInput.stateTouch.STZoom) return;
        
        // difPoint is the finger-to-finger vector before this step and dif the vector after it, so
        // their length ratio is the pinch factor: fingers going from 200 to 300 px apart give 1.5.
        Vector3 difPoint = model.point1 - model.point1Delta - (model.point2 - model.point2Delta);
        Vector3 dif = model.point1 - model.point2;

        float newZoomValue =  dif.magnitude / difPoint.magnitude;
        var cr = mainCanvas.GetComponent<RectTransform>();
        Vector2 realSize = field.sizeDelta * field.localScale.x;
        Vector2 difsize = realSize- cr.sizeDelta;
        // Field offset in canvas units that matches the current normalized position.
        Vector2 prevPosition = -fieldNormalizedPosition.Scaled(difsize);

        
        // The previous and current pinch midpoints, in viewport coordinates; their difference
        // drives the pan.
        Vector2 midPoint = (model.point1 - model.point1Delta + model.point2 - model.point2Delta) / 2;
        Vector2 mouseNormalizedPosition = mainCanvas.worldCamera.ScreenToViewportPoint(midPoint);

        Vector2 mid = (model.point1 + model.point2) / 2;
        Vector2 mouseNormalizedPosition2 = mainCanvas.worldCamera.ScreenToViewportPoint(mid);


        Vector2 pointerDelta = (mouseNormalizedPosition - mouseNormalizedPosition2).Scaled(cr.sizeDelta);

        // The ratio multiplies the current scale, and the product is limited to minZoom..maxZoom.
        float scale = Mathf.Clamp(newZoomValue * field.localScale.x, minZoom, maxZoom);
        
        // leftbot and righttop are the canvas window's corners as fractions of the scaled field;
        // localScale.x and .y are used interchangeably, which matches because this code sets the
        // scale uniformly.
        Vector2 leftbot = new Vector2(-prevPosition.x / (field.sizeDelta.x * field.localScale.x), -prevPosition.y / (field.sizeDelta.y * field.localScale.x));
        
        Vector2 righttop = new Vector2((-prevPosition.x + cr.sizeDelta.x) / (field.sizeDelta.x * field.localScale.x), (-prevPosition.y + cr.sizeDelta.y) / (field.sizeDelta.y * field.localScale.y));
        
        Vector2 pointerMove = righttop- leftbot;
        // extentChange is how much the visible fraction grows, negative when zooming in: a 0.5
        // window going from scale 1 to scale 2 changes by 0.5·(1/2−1) = −0.25.
        Vector2 extentChange = pointerMove * (field.localScale.x / scale - 1);
        
        // The change is split at the midpoint's viewport position m: the right edge moves by
        // extentChange·(1−m) and the left by −extentChange·m, so the field point at fraction m of
        // the window stays under the fingers.
        righttop += new Vector2(-extentChange.x * (-1 + mouseNormalizedPosition2.x), -extentChange.y * (-1 + mouseNormalizedPosition2.y));
        
        leftbot += new Vector2(-extentChange.x * mouseNormalizedPosition2.x, -extentChange.y * mouseNormalizedPosition2.y);
        pointerMove = righttop - leftbot;
        // Converts the window centre c back to a scroll position with p = (c − w/2)/(1 − w) for
        // window width w: with w = 0.5, a window from 0 to 0.5 gives p = 0 and a centred window
        // gives 0.5.
        Vector2 newCenter = (leftbot + righttop - Vector2.one) / 2;
        newCenter.Scale(new Vector2(1 / (1 - pointerMove.x), 1 / (1 - pointerMove.y)));
        newCenter += Vector2.one / 2;
            // вектор положения указателя нормализованый со старым масштабом
        newCenter += pointerDelta.ScaledReverce(difsize);
        // The scale is applied only now, because every step above reads the old scale.
        field.localScale = scale * Vector3.one;
        this.fieldNormalizedPosition = newCenter.Clamp01();
    }
    /// <summary>
    /// Pushes the stored position to the ScrollRect every frame, which overrides any scrolling the
    /// ScrollRect does on its own.
    /// </summary>
    private void Update()
    {
        scrollRect.normalizedPosition = fieldNormalizedPosition;
    }

    /// <summary>
    /// The event carries a TutorialOverlayObjectModel naming the screen to lift and its sorting
    /// order.
    /// </summary>
    public void OnTutorialScreenShow(IEvent eventData)
    {
        TutorialOverlayObjectModel model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen,model.CanvasOrder, true);
    }
    public void OnTutorialScreenHide(IEvent eventData)
    {
        TutorialOverlayObjectModel model = eventData.data as TutorialOverlayObjectModel;
        SetTutorialObjectsCanvasEnabled(model.Screen, model.CanvasOrder, false);
    }
    /// <summary>
    /// Only TreesInventory maps to a canvas; any other screen is ignored.
    /// </summary>
    public void SetTutorialObjectsCanvasEnabled(TutorialScreen objects, int order, bool overlay)
    {
        switch (objects)
        {
            case TutorialScreen.TreesInventory:
                SetCanvasRenderMode(inventoryCanvas, order, overlay);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// With overlay on, the canvas sorts at the given order. Otherwise overrideSorting is turned
    /// off and it sorts with its parent again, while sortingOrder keeps its last value.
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
/// <summary>
/// Per-component vector helpers for the pan and zoom math. ScaledReverce divides component by
/// component, so a zero in scaler gives an infinite or NaN float.
/// </summary>
public static class VectorMulExtension
{
    public static Vector3 Scaled(this Vector3 vector, Vector3 scaler)
    {
        return new Vector3(vector.x * scaler.x, vector.y * scaler.y,vector.z * scaler.z);
    }
    public static Vector2 Scaled(this Vector2 vector, Vector2 scaler)
    {
        return new Vector2(vector.x * scaler.x, vector.y * scaler.y);
    }
    public static Vector3 ScaledReverce(this Vector3 vector, Vector3 scaler)
    {
        return new Vector3(vector.x / scaler.x, vector.y / scaler.y,vector.z / scaler.z);
    }
    public static Vector2 ScaledReverce(this Vector2 vector, Vector2 scaler)
    {
        return new Vector2(vector.x / scaler.x, vector.y / scaler.y);
    }
    public static Vector2 Clamp01(this Vector2 vector)
    {
        return new Vector2(Mathf.Clamp01(vector.x), Mathf.Clamp01(vector.y));
    }
    public static Vector3 Clamp01(this Vector3 vector)
    {
        return new Vector3(Mathf.Clamp01(vector.x), Mathf.Clamp01(vector.y), Mathf.Clamp01(vector.z));
    }
    /// <summary>
    /// Moves each axis toward target by at most that axis's component of maxDelta.
    /// </summary>
    public static Vector2 MoveTowards(this Vector2 vector, Vector2 target, Vector2 maxDelta)
    {
        return new Vector2(Mathf.MoveTowards(vector.x, target.x, maxDelta.x), Mathf.MoveTowards(vector.y, target.y, maxDelta.y));
    }
}
