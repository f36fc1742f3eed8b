/*
 * Opens the cooking screen, re-enabling a canvas kept from an earlier load or loading the prefab
 * asynchronously while the command is retained. Execute first loads recipes and cooked sweets,
 * then reads an optional bool direction. LoadAsync builds and names the screen, ties its root
 * canvas to the loader camera, fills the view from cookModel, wakes its mediator and shows it. It
 * then handles the first-visit tutorial and a one-time starter gift of two ingredients. It ends by
 * setting the menu button name and releasing the command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Firebase.Analytics;
using Kindergarten.Inventory;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class UICanvasCookingShowCommand : BaseCommand
{
    /// <summary>
    /// PlayerPrefs key whose presence marks the starter ingredients as already given.
    /// </summary>
    private const string START_GIFT = "cookingStartGift";
    /// <summary>
    /// The two keys used to look up the starter ingredients in
    /// recipeBookModel.ingredientPrototypes.
    /// </summary>
    private const string START_GIFT_INGREDIENT1 = "ingredients1";
    private const string START_GIFT_INGREDIENT2 = "ingredients6";
    private bool direction;
    public static Canvas canvas = null;

    public UICanvasCookingShowCommand() { }

    [Inject] public CookModel cookModel { get; private set; }
    [Inject] public RecipeBookModel recipeBookModel { get; private set; }

    public override void Execute()
    {
        // These loads run before the screen is found or built, so the view filled in LoadAsync
        // sees current data.
        recipeBookModel.LoadRecipes();
        cookModel.LoadCookedSweet();

        Object cookingScreen = GameObject.Find("UICanvasCookingScreen");
        if (eventData.data != null)
        {
            direction = (bool) eventData.data;
        }
        else
        {
            direction = false;
        }

        if (!cookingScreen)
        {
            Retain();
            Executer.Execute(LoadAsync());
        }
        else
        {
            if (canvas != null)
            {
                canvas.enabled = true;
            }
            else
            {
                Log.Error("canvas UICanvasLoadingScreen == NULL");
            }
        }

        Log.Write("UICanvasLoadingScreen End");
    }

    private IEnumerator LoadAsync()
    {
        var request = Resources.LoadAsync("Prefabs/UI/UICanvasCookingScreen", typeof(GameObject));
        yield return request;
        if (request.asset == null)
        {
            Log.Error("Resources.Load  Prefabs/UI/UICanvasCookingScreen == NULL");
        }
        else
        {
            GameObject instance = Object.Instantiate(request.asset, Vector3.zero, Quaternion.identity) as GameObject;
            instance.name = "UICanvasCookingScreen";
            // Takes the first Canvas from the hierarchy search, which starts at the instance
            // itself, so the root canvas is used when it has one. The camera setup below uses only
            // the root canvas.
            canvas = instance.GetComponentsInChildren<Canvas>()[0];
            GameObject cameraObject = getCamera();
            if (cameraObject != null)
            {
                Camera cam = cameraObject.GetComponent<Camera>();
                Canvas canvasComponent = instance.GetComponent<Canvas>();
                if (canvasComponent != null && cam != null)
                {
                    canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                    canvasComponent.worldCamera = cam;
                }
            }

            if (mediationBinder != null)
            {
                UICookingScreenView view = instance.GetComponent<UICookingScreenView>();
                if (view)
                {
                    // The view is filled from cookModel before its AWAKE mediation trigger and
                    // before Show.
                    view.UpdateView(cookModel);
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                    view.Show(direction);
                }
                else
                {
                    Log.Error("UICanvasCookingScreen == NULL");
                }
            }

            // The tutorial and the gift both sit inside the successful-load branch, so neither
            // runs when the prefab is missing.
            if (!PlayerPrefs.HasKey("UICanvasCookingTutorial"))
            {
                dispatcher.Dispatch(EventGlobal.E_CookingStartTutorialShow);
                PlayerPrefs.SetInt("UICanvasCookingTutorial", 0);
            }
            // Runs while the key is unset. It builds a bonus with one of each starter ingredient,
            // shows it in the bonus pop-up, adds the same list to the inventory, then sets the key
            // so the gift is not given again.
            if (!PlayerPrefs.HasKey(START_GIFT))
            {
                Ingredient ingredient1 = recipeBookModel.ingredientPrototypes[START_GIFT_INGREDIENT1];
                Ingredient ingredient2 = recipeBookModel.ingredientPrototypes[START_GIFT_INGREDIENT2];

                BonusModel bonus = new BonusModel();
                bonus.ingredients.Add(new InventorySlotModel<Ingredient>(ingredient1, 1));
                bonus.ingredients.Add(new InventorySlotModel<Ingredient>(ingredient2, 1));
                
                dispatcher.Dispatch(EventGlobal.E_UIBonusPopUpShow, bonus);
                dispatcher.Dispatch(EventGlobal.E_InventoryAddIngredients, bonus.GetIngredientsList());
                PlayerPrefs.SetInt(START_GIFT, 0);
            }
        }

        // Runs on both the missing-asset and the loaded paths, matching the Retain in Execute.
        dispatcher.Dispatch(EventGlobal.E_UIMiniGamesSwitchMenuButtonName, "Cooking");
        Release();
    }
}
