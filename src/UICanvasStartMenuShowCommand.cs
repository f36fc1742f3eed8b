/*
 * Shows the start menu, creating it from its prefab when no object of that name exists and
 * re-enabling the cached canvas otherwise. A new menu is bound to the main camera in
 * screen-space-camera mode and awakened through the mediation binder. It also decides whether the
 * hi animation plays. On the first-ever start it dispatches the tutorial event and records that in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.api;
using DG.Tweening;

public class UICanvasStartMenuShowCommand : BaseCommand
{
    /// <summary>
    /// Static, so it starts true once per process and turns false the first time the menu has to be
    /// created, whether or not the prefab then loads.
    /// </summary>
    private static bool firstLaunch = true;
    /// <summary>
    /// Static cache read only when the named object is found; the hide command destroys the menu,
    /// so the next show rebuilds it instead.
    /// </summary>
    public static Canvas canvas = null;

    private const string SHOW_ZALVOLIO_HI = "showZalvolioHiAnimation";

    public UICanvasStartMenuShowCommand() {}
    public override void Execute()
    {
        dispatcher.Dispatch(EventGlobal.E_UICanvasBackgroungShow);
        GameObject menu = GameObject.Find("UICanvasStartMenu");
		if (!menu)
		{
            Object prefab = Resources.Load("Prefabs/UI/UICanvasStartMenu", typeof(GameObject)) as GameObject;
            if (!prefab)
            {
                Log.Error("Resources.Load  prefab == NULL");
            }
            else
            {
                GameObject go = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.position = Vector3.one;
                go.name = "UICanvasStartMenu";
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
                    }
                }
                else
                {
                    Log.Error("NOT Found CAMERA");
                }

                // && binds tighter than ||, and Range(0, 5) returns 0 to 4. Trace: on the very
                // first run neither key exists, so this is false. The tutorial block then writes
                // both keys, so the next process start yields true and deletes the hi key. After
                // that, each start has a 1-in-5 chance.
                bool showZalvolioHiAnimationBool = firstLaunch && (PlayerPrefs.HasKey("UICanvasStartMenuTutorial") && UnityEngine.Random.Range(0, 5) == 0 || PlayerPrefs.HasKey(SHOW_ZALVOLIO_HI));

                if (mediationBinder != null)
                {
                    UIStartMenuView view = go.GetComponent<UIStartMenuView>();
                    if (view)
                    {
                        mediationBinder.Trigger(MediationEvent.AWAKE, view);
                        view.SetPlayZalvolioAnimationDelayed(showZalvolioHiAnimationBool);
                    }
                    else
                    {
                        Log.Error("UICanvasStartMenu == NULL");
                    }
                }

                // Runs after the flag is computed, so the keys written here only affect later
                // process starts.
                if (!PlayerPrefs.HasKey("UICanvasStartMenuTutorial"))
                {
                    dispatcher.Dispatch(EventGlobal.E_StartMenuTutorialShow);
                    PlayerPrefs.SetInt("UICanvasStartMenuTutorial", 0);
                    PlayerPrefs.SetInt(SHOW_ZALVOLIO_HI, 0);
                }

                if (showZalvolioHiAnimationBool)
                {
                    dispatcher.Dispatch(EventGlobal.E_ZalvolioHiAnimationShow);
                    PlayerPrefs.DeleteKey(SHOW_ZALVOLIO_HI);
                }
            }

            firstLaunch = false;
        }
        else if (canvas != null)
        {
            canvas.enabled = true;
        }
        else
        {
            Log.Error("canvas UICanvasStartMenu == NULL");
        }
		Log.Write("UICanvasStartMenu End");
    }
}
