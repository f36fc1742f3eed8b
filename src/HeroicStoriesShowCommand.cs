/*
 * Opens the heroic stories screen, either by re-enabling a canvas kept from an earlier load or by
 * loading the prefab asynchronously. Execute loads the model data and reads an optional bool
 * direction. When no screen object exists, it retains the command and runs LoadAsync as a
 * coroutine. LoadAsync builds the screen, ties it to the loader camera, wakes its mediator, pushes
 * the model to the view and shows it, then starts the first-visit tutorial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Firebase.Analytics;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HeroicStoriesShowCommand : BaseCommand
{
    private bool direction;
    /// <summary>
    /// Written only by LoadAsync and static, so a later execution that finds the screen can
    /// re-enable the canvas from an earlier load.
    /// </summary>
    public static Canvas canvas = null;

    public HeroicStoriesShowCommand() { }

    [Inject] public HeroicStories model { get; private set; }

    public override void Execute()
    {
        model.LoadData();

        Object prefab = GameObject.Find("UIHeroicStoriesScreen");
        // A null payload means direction false; any other payload must be a bool.
        if (eventData.data != null) {
            direction = (bool) eventData.data;
        } else {
            direction = false;
        }

        if (!prefab)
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
                Log.Error("canvas UIHeroicStoriesScreen == NULL");
            }
        }

        Log.Write("UIHeroicStoriesScreen End");
    }

    private IEnumerator LoadAsync() {
        var request = Resources.LoadAsync("Prefabs/UI/UIHeroicStoriesScreen", typeof(GameObject));
        // Waits for the load to finish before request.asset is read.
        yield return request;
        if (request.asset == null) {
            Log.Error("Resources.Load  Prefabs/UI/UIHeroicStoriesScreen == NULL");
        } else {
            try {
                Object obj = Object.Instantiate(request.asset, Vector3.zero, Quaternion.identity);
                if (obj != null) {
                    GameObject newObject = obj as GameObject;
                    if (newObject != null) {
                        newObject.transform.position = Vector3.one;
                        // This fixed name is what GameObject.Find looks up here and in the hide
                        // command, so the two must match.
                        newObject.name = "UIHeroicStoriesScreen";
                        canvas = newObject.GetComponent<Canvas>();
                        GameObject cameraLoader = getCamera();
                        if (cameraLoader != null) {
                            Camera cam = cameraLoader.GetComponent<Camera>();
                            Canvas preloader = newObject.GetComponent<Canvas>();
                            if (preloader != null && cam != null) {
                                preloader.renderMode = RenderMode.ScreenSpaceCamera;
                                preloader.worldCamera = cam;
                            }
                        }

                        if (mediationBinder != null) {
                            UIHeroicStoriesScreenView view = newObject.GetComponent<UIHeroicStoriesScreenView>();
                            if (view) {
                                // The AWAKE trigger runs mediation before the update event is
                                // dispatched, so the view is mediated when the model arrives and
                                // before Show.
                                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                                dispatcher.Dispatch(EventGlobal.E_HeroicStoriesUpdateView, model);
                                view.Show(direction);
                            } else {
                                Log.Error("UIHeroicStoriesScreen == NULL");
                            }
                        }

                        // Only the key's presence is checked, so the stored 0 just marks the
                        // tutorial as shown once.
                        if (!PlayerPrefs.HasKey("UICanvasStoriesTutorial")) {
                            dispatcher.Dispatch(EventGlobal.E_StoriesTutorialShow);
                            PlayerPrefs.SetInt("UICanvasStoriesTutorial", 0);
                        }
                    }
                }
            } catch {
                Log.Error("UIHeroicStoriesScreen == NULL");
            }
        }
        
        // Reached after success, after a missing asset and after a caught exception, so the Retain
        // in Execute is matched by this Release.
        dispatcher.Dispatch(EventGlobal.E_UIMiniGamesSwitchMenuButtonName, "Hero");
        Release();
    }
}
