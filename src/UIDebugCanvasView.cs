/*
 * Turns a panel of debug buttons into global events. LoadView wires each serialized button to a
 * private handler, and each handler only dispatches one EventGlobal event, sometimes with a fixed
 * payload, so the actual effect lives with whatever listens for that event. The view keeps no
 * state of its own beyond the button references.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

public class UIDebugCanvasView : BaseView
{
    [SerializeField] private Button hideDebugPanel;
    
    [Header("Debug")] 
    [SerializeField] private Button discardSaves;
    [SerializeField] private Button discardTimers;
    [SerializeField] private Button addCoins;
    [SerializeField] private Button addSunEnergy;

    [SerializeField] private Button lockFields;
    [SerializeField] private Button removeIngredients;
    [SerializeField] private Button removeSeeds;
    [SerializeField] private Button addIngredients;
    [SerializeField] private Button addSeeds;


    /// <summary>
    /// Must run before any button works, since the handlers are attached only here.
    /// AddListenerToButton comes from the base view, and RemoveView does not detach them again.
    /// </summary>
    public void LoadView()
    {
        AddListenerToButton(discardSaves, DiscardSaves);
        AddListenerToButton(discardTimers, DiscardTimers);
        AddListenerToButton(addCoins, AddCoins);
        AddListenerToButton(addSunEnergy, AddSunEnergy);
        AddListenerToButton(hideDebugPanel, HideDebugPanel);
        AddListenerToButton(lockFields, LockFields);
        AddListenerToButton(removeIngredients, CleanIngredientsInventory);
        AddListenerToButton(removeSeeds, CleanSeedsInventory);
        AddListenerToButton(addIngredients, AddIngredients);
        AddListenerToButton(addSeeds, AddSeeds);
    }

    public void RemoveView()
    {
    }
    
    /// <summary>
    /// Discarding saves and discarding timers share one event; the boolean payload tells them
    /// apart, false here and true in DiscardTimers.
    /// </summary>
    private void DiscardSaves()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_DiscardHeroicStoriesSaves, false);
    }

    private void DiscardTimers()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_DiscardHeroicStoriesSaves, true);
    }

    /// <summary>
    /// Each press adds a fixed 100 to the balance, so three presses give 300.
    /// </summary>
    private void AddCoins()
    {
        dispatcher.Dispatch(EventGlobal.E_ZalvolioCoinsAdd, 100);
    }

    private void AddSunEnergy()
    {
        dispatcher.Dispatch(EventGlobal.E_AddSunEnergy, 100);
    }

    private void HideDebugPanel()
    {
        dispatcher.Dispatch(EventGlobal.E_UICanvasDebugHide);
    }

    private void LockFields()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_LockFields);
    }
    
    private void CleanIngredientsInventory()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_CleanIngredientsInventory);
    }
    
    private void CleanSeedsInventory()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_CleanSeedsInventory);
    }
    
    private void AddIngredients()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_AddIngredients);
    }
    
    private void AddSeeds()
    {
        dispatcher.Dispatch(EventGlobal.E_Debug_AddSeeds);
    }

}
