/*
 * Hides the heroic stories screen through the view's own animation, then disables and destroys it.
 * Execute finds the screen, retains the command and passes Hide to the view as its completion
 * callback. Hide then releases the command, tears the object down and makes the mini-games menu
 * buttons interactable again.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using Firebase.Analytics;
using strange.extensions.command.impl;
using UnityEngine;
using Object = UnityEngine.Object;

public class HeroicStoriesHideCommand : BaseCommand
{
    /// <summary>
    /// Set in Execute and read later in Hide, which runs from the view's callback.
    /// </summary>
    private GameObject obj;

    public HeroicStoriesHideCommand() { }

    public override void Execute()
    {
        obj = GameObject.Find("UIHeroicStoriesScreen");
        // The payload is unboxed with no null check, so a bool must always be sent.
        bool direction = (bool) eventData.data;
        if (!obj)
        {
            Log.Error("GameObject.Find UIHeroicStoriesScreen == NULL");
        }
        else
        {
            UIHeroicStoriesScreenView view = obj.GetComponent<UIHeroicStoriesScreenView>();
            Retain();
            view.Hide(direction, Hide);
        }
        
        Resources.UnloadUnusedAssets();
        Log.Write("HeroicStoriesHideCommand");
    }
    
    private void Hide()
    {
        Release();
        obj.GetComponent<Canvas>().enabled = false;
        Object.Destroy(obj);
        obj = null;
        Resources.UnloadUnusedAssets();
        dispatcher.Dispatch(EventGlobal.E_UIMiniGamesSwitchMenuSetButtonsInteractable);
    }
}
