/*
 * Opens the growing-trees screen, re-enabling a canvas kept from an earlier load or loading the
 * prefab asynchronously while the command is retained. Execute loads the tree field and the
 * ingredients inventory, then reads an optional bool direction. LoadAsync builds and names the
 * screen, ties it to the loader camera, wakes its mediator, shows it and sends the field to the
 * view. It then handles the first-visit tutorial and a one-time starter gift of two seeds. It ends
 * by setting the menu button name and releasing the command.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Kindergarten.Inventory;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UICanvasGrowingTreesShowCommand : BaseCommand
{
    private bool direction;
    /// <summary>
    /// PlayerPrefs key whose presence marks the starter seeds as already given.
    /// </summary>
    private const string START_GIFT = "seedsStartGift";
    /// <summary>
    /// The two keys used to look up the starter seeds in field.trees.
    /// </summary>
    private const string START_GIFT_SEED1 = "sweetTreeSeeds1";
    private const string START_GIFT_SEED2 = "sweetTreeSeeds2";
    
    [Inject] public SweetTreeField field { get; private set; }
    [Inject] public IngredientsInventoryModel ingredientsInventory { get; private set; }
    [Inject] public SeedsInventoryModel inventoryModel { get; private set; }

    public static Canvas canvas = null;

    public UICanvasGrowingTreesShowCommand() { }

    public override void Execute()
    {
        // Both loads run before the screen is built, so the update event and the gift lookup in
        // LoadAsync use loaded data.
        field.LoadData();
        ingredientsInventory.LoadData();
        
        Object growingTreesScreen = GameObject.Find("UICanvasGrowingTreesScreen");
        if (eventData.data != null) {
            direction = (bool) eventData.data;
        } else {
            direction = false;
        }
        
        if (!growingTreesScreen)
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
                Log.Error("canvas UICanvasGrowingTreesScreen == NULL");
            }
        }
        
        Log.Write("UICanvasGrowingTreesShowCommand End");
    }

    private IEnumerator LoadAsync() {
        var request = Resources.LoadAsync("Prefabs/UI/UICanvasGrowingTreesScreen", typeof(GameObject));
        yield return request;
        if (request.asset == null) {
            Log.Error("Resources.Load  Prefabs/UI/UICanvasGrowingTreesScreen == NULL");
        } else {
            GameObject instance = Object.Instantiate(request.asset, Vector3.zero, Quaternion.identity) as GameObject;
            instance.transform.position = Vector3.one;
            // The name must match the Find in Execute and the one in the hide command.
            instance.name = "UICanvasGrowingTreesScreen";
            canvas = instance.GetComponent<Canvas>();
            GameObject cameraObject = getCamera();
            if (cameraObject != null) {
                Camera cam = cameraObject.GetComponent<Camera>();
                Canvas canvasComponent = instance.GetComponent<Canvas>();
                if (canvasComponent != null && cam != null) {
                    canvasComponent.renderMode = RenderMode.ScreenSpaceCamera;
                    canvasComponent.worldCamera = cam;
                }
            }

            if (mediationBinder != null) {
                UIGrowingTreesScreenView view = instance.GetComponent<UIGrowingTreesScreenView>();
                if (view) {
                    // Unlike the heroic stories screen, Show runs here before the update event
                    // that carries the field.
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                    view.Show(direction);
                    dispatcher.Dispatch(EventGlobal.E_GrowingTreesUpdateView, field);
                } else {
                    Log.Error("UICanvasGrowingTreesScreen == NULL");
                }
            }
        }

        // This sits outside the asset check, so the tutorial and the gift run even when the prefab
        // failed to load, unlike on the cooking screen.
        if (!PlayerPrefs.HasKey("UICanvasTreesTutorial")) {
            dispatcher.Dispatch(EventGlobal.E_TreesTutorialShow);
            PlayerPrefs.SetInt("UICanvasTreesTutorial", 0);
        }

        // Runs while the key is unset. It builds a bonus with one of each starter seed and shows
        // it in the bonus pop-up. The seeds go straight into inventoryModel, an update event
        // refreshes the inventory view, and the key is set so the gift is given only once.
        if (!PlayerPrefs.HasKey(START_GIFT))
        {
            SweetTreeSeed seed1 = field.trees[START_GIFT_SEED1];
            SweetTreeSeed seed2 = field.trees[START_GIFT_SEED2];
            
            BonusModel bonus = new BonusModel();
            bonus.seeds.Add(new InventorySlotModel<SweetTreeSeed>(seed1, 1));
            bonus.seeds.Add(new InventorySlotModel<SweetTreeSeed>(seed2, 1));

            dispatcher.Dispatch(EventGlobal.E_UIBonusPopUpShow, bonus);
            inventoryModel.Add(bonus.GetSeedsList());
            dispatcher.Dispatch(EventGlobal.E_SeedsInventoryUpdateView, inventoryModel);
            PlayerPrefs.SetInt(START_GIFT, 0);
        }
        
        // Runs on every path through LoadAsync, matching the Retain in Execute.
        dispatcher.Dispatch(EventGlobal.E_UIMiniGamesSwitchMenuButtonName, "Trees");
        Release();
    }
}
