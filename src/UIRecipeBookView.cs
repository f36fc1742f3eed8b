/*
 * Shows the recipe book as three grids for mixing, baking and glazing recipes. LoadView plays the
 * popup sound, hooks the close button and two dispatcher events, and animates opening; RemoveView
 * unhooks those events. On the first update event it fills each grid by dispatching one show event
 * per recipe of that type, then collects the resulting entries. Every update then refreshes each
 * model recipe into the next entry of its type, using the inventory carried by the event. Closing
 * animates, waits closingTime, then dispatches the hide event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRecipeBookView : UIBasePopUpView
{
    [Header("Text")]
    [SerializeField]
    private Text mixText;
    [SerializeField]
    private Text bakeText;
    [SerializeField]
    private Text glazeText;

    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private Transform gridMix;

    [SerializeField]
    private Transform gridBake;

    [SerializeField]
    private Transform gridGlaze;

    [SerializeField]
    private ScrollRect scrollView;

    [SerializeField]
    private string mixLocalizationKey = "recipeBook_mix";

    [SerializeField]
    private string bakeLocalizationKey = "recipeBook_bake";

    [SerializeField]
    private string glazeLocalizationKey = "recipeBook_glaze";

    /// <summary>
    /// Filled once, in grid child order. Each list is indexed by the running count of recipes of
    /// its type.
    /// </summary>
    private List<UIRecipeView> recipeMixViews = new List<UIRecipeView>();

    private List<UIRecipeView> recipeBakeViews = new List<UIRecipeView>();

    private List<UIRecipeView> recipeGlazeViews = new List<UIRecipeView>();

    [Inject]
    public RecipeBookModel model { get; private set; }

    public void LoadView()
    {
        SFXManager.PlaySFX(SFXManager.POPUP_APEAR);
        AddListenerToButton(closeButton, OnExitClicked);
        dispatcher.AddListener(EventGlobal.E_UpdateRecipeBookView, UpdateViewEvent);
        dispatcher.AddListener(EventGlobal.E_UIRecipeBookStartHiding, OnExitClicked);
        AnimateOpening();
    }

    public void RemoveView()
    {
        dispatcher.RemoveListener(EventGlobal.E_UpdateRecipeBookView, UpdateViewEvent);
        dispatcher.RemoveListener(EventGlobal.E_UIRecipeBookStartHiding, OnExitClicked);
    }

    private void UpdateViewEvent(strange.extensions.dispatcher.eventdispatcher.api.IEvent eventData)
    {
        // The as cast yields null when the payload is not an IngredientsInventoryModel; the result
        // goes straight into each entry's UpdateView.
        var data = eventData.data as IngredientsInventoryModel;

        int count;

        // Entries are built only when all three lists are empty, so later update events reuse
        // them.
        if (recipeMixViews.Count == 0 && recipeBakeViews.Count == 0 && recipeGlazeViews.Count == 0)
        {
            count = model.RecipesCountByType(CookType.Mixing);
            for (int i = 0; i < count; ++i)
            {
                // The grid's children are read right after these dispatches, so the collection
                // below only finds entries added while the dispatches ran. Children without a
                // UIRecipeView are skipped.
                dispatcher.Dispatch(EventGlobal.E_UIRecipeShow, gridMix);
            }

            foreach (Transform child in gridMix)
            {
                var uiRecipeView = child.GetComponent<UIRecipeView>();
                if (uiRecipeView != null)
                {
                    recipeMixViews.Add(uiRecipeView);
                }
            }

            count = model.RecipesCountByType(CookType.Baking);
            for (int i = 0; i < count; ++i)
            {
                dispatcher.Dispatch(EventGlobal.E_UIRecipeShow, gridBake);
            }

            foreach (Transform child in gridBake)
            {
                var uiRecipeView = child.GetComponent<UIRecipeView>();
                if (uiRecipeView != null)
                {
                    recipeBakeViews.Add(uiRecipeView);
                }
            }

            count = model.RecipesCountByType(CookType.Glazing);
            for (int i = 0; i < count; ++i)
            {
                dispatcher.Dispatch(EventGlobal.E_UIRecipeShow, gridGlaze);
            }

            foreach (Transform child in gridGlaze)
            {
                var uiRecipeView = child.GetComponent<UIRecipeView>();
                if (uiRecipeView != null)
                {
                    recipeGlazeViews.Add(uiRecipeView);
                }
            }
        }
        
        // Running counters map the nth recipe of a type to the nth entry of that type. For recipes
        // [Mixing, Baking, Mixing], the two mixing recipes go to mix entries 0 and 1, and the
        // baking recipe to bake entry 0.
        int mixCount = 0;
        int bakeCount = 0;
        int glazeCount = 0;

        foreach (var recipe in model.recipes)
        {
            List<UIRecipeView> currentRecipeList = null;
            int currentCount = 0;

            switch (recipe.CookType)
            {
                case CookType.Mixing:
                    {
                        currentRecipeList = recipeMixViews;
                        // Post-increment hands out the current index, then advances it for the
                        // next recipe of this type.
                        currentCount = mixCount++;
                        break;
                    }
                case CookType.Baking:
                    {
                        currentRecipeList = recipeBakeViews;
                        currentCount = bakeCount++;
                        break;
                    }
                case CookType.Glazing:
                    {
                        currentRecipeList = recipeGlazeViews;
                        currentCount = glazeCount++;
                        break;
                    }
            }


            // This requires every recipe's CookType to be one of the three cases and each list to
            // hold at least as many entries as there are recipes of that type.
            currentRecipeList[currentCount].UpdateView(recipe, data);
            dispatcher.Dispatch(EventGlobal.E_UpdateRecipeByInventory, currentRecipeList[currentCount]);
        }
    }

    private void UpdateRecipe()
    {

    }

    private void OnExitClicked()
    {
        SFXManager.PlaySFX(SFXManager.EXIT_BUTTON);
        // The close button and the hide-start event both end here; each call starts its own
        // closing coroutine.
        Executer.Execute(CloseDeleyed());
    }

    /// <summary>
    /// verticalNormalizedPosition runs from 1 at the top to 0 at the bottom, so mixing jumps to the
    /// top, baking to the middle and glazing to the bottom.
    /// </summary>
    public void GoToRecipe(Recipe recipe)
    {
        if (recipe.CookType == CookType.Mixing)
        {
            scrollView.verticalNormalizedPosition = 1;
        }
        else if (recipe.CookType == CookType.Baking)
        {
            scrollView.verticalNormalizedPosition = 0.5f;
        }
        else if (recipe.CookType == CookType.Glazing)
        {
            scrollView.verticalNormalizedPosition = 0;
        }
    }

    private IEnumerator CloseDeleyed()
    {
        AnimateClosing();
        yield return new WaitForSeconds(closingTime);
        dispatcher.Dispatch(EventGlobal.E_UIRecipeBookHide);
    }
}
