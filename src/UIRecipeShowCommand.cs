/*
 * Creates the UIRecipe prefab as the last child of the Transform passed in eventData.data, then
 * triggers mediation for its UIRecipeView. Nothing is created when the prefab fails to load or the
 * data is not a Transform; each case is logged, and the closing log line runs anyway.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIRecipeShowCommand : BaseCommand
{
    public override void Execute()
    {
        Object prefab = Resources.Load("Prefabs/UI/UIRecipe", typeof(GameObject));
        Transform parent = eventData.data as Transform;
        if (!prefab)
        {
            Log.Error("Resources.Load  UIRecipe == NULL");
        }
        else if (parent == null)
        {
            Debug.LogError("UIRecipeShowCommand: parent == NULL");
        }
        else
        {
            // Parenting at creation places the recipe directly under the caller's transform.
            GameObject mainObject = Object.Instantiate(prefab, parent) as GameObject;
            mainObject.name = "UIRecipe";
            // Making it the last sibling draws it above its earlier siblings under the same UI
            // parent.
            mainObject.transform.SetAsLastSibling();

            UIRecipeView view = mainObject.GetComponent<UIRecipeView>();
            if (view)
            {
                mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
            }
            else
            {
                Log.Error("View == NULL");
            }
        }
        Log.Write("UIRecipeCommand");
    }
}
