/*
 * Opens the mini-games menu. On every call it logs an analytics event and reloads the recipes and
 * the cooked sweet. It then either creates the menu from its prefab or re-enables the cached
 * canvas. A new menu is placed last among root objects, bound to the main camera with sorting
 * order 10 and awakened through the mediation binder.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;

public class UIMiniGamesSwitchMenuShowCommand : BaseCommand
{
    /// <summary>
    /// Static cache, set each time a new menu is created and read only when an object with the
    /// menu's name is found.
    /// </summary>
    public static Canvas canvas = null;

    public UIMiniGamesSwitchMenuShowCommand() {}

    [Inject]
    public CookModel cookModel { get; private set; }

    [Inject]
    public RecipeBookModel recipeBookModel { get; private set; }

    public override void Execute()
    {
        eventTracking.LogEvent("Enter_Games_Window");
        // These loads run before the existence check, so reopening an existing menu also refreshes
        // both models.
        recipeBookModel.LoadRecipes();
        cookModel.LoadCookedSweet();

        GameObject menu = GameObject.Find("UICanvasMiniGamesSwitchMenu");
		if (!menu)
		{
            Object prefab = Resources.Load("Prefabs/UI/UICanvasMiniGamesSwitchMenu", typeof(GameObject)) as GameObject;
            if (!prefab)
            {
                Log.Error("Resources.Load  Prefabs/UI/UICanvasMiniGamesSwitchMenu == NULL");
            }
            else
            {
                GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.position = Vector3.one;
                go.name = "UICanvasMiniGamesSwitchMenu";
                go.transform.SetAsLastSibling();
                canvas = go.GetComponent<Canvas>();

                GameObject cameraMain = getCamera();
                if (cameraMain != null)
                {
                    Camera cameraComp = cameraMain.GetComponent<Camera>();
                    Canvas mainCanvasComp = go.GetComponent<Canvas>();
                    if (mainCanvasComp != null && cameraComp != null)
                    {
                        mainCanvasComp.renderMode = RenderMode.ScreenSpaceCamera;
                        mainCanvasComp.worldCamera = cameraComp;
                        // Puts this canvas in front of canvases with a lower sorting order in the
                        // same sorting layer.
                        mainCanvasComp.sortingOrder = 10;
                    }
                }

                if (mediationBinder != null)
                {
                    UIMiniGamesSwitchMenuView view = go.GetComponent<UIMiniGamesSwitchMenuView>();
                    if (view)
                    {
                        mediationBinder.Trigger(MediationEvent.AWAKE, view);
                    }
                    else
                    {
                        Log.Error("UICanvasMiniGamesSwitchMenu == NULL");
                    }
                }
            }
        }
        else if (canvas != null)
        {
            canvas.enabled = true;
        }
        else
        {
            Log.Error("canvas UICanvasMiniGamesSwitchMenu == NULL");
        }
		Log.Write("UIMiniGamesSwitchMenuShowCommand End");
    }
}
