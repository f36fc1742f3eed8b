/*
 * Shows the recipe book, creating it from its prefab when no active object named UIRecipeBook
 * exists and otherwise re-enabling the canvas saved from the last creation. After creating the
 * book, it triggers mediation for the UIRecipeBookView and dispatches E_UpdateRecipeBookView with
 * the injected ingredients inventory. When eventData.data is a Recipe, it also opens the book at
 * that recipe. The reuse path does none of this, so an existing book only becomes visible again.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class UIRecipeBookShowCommand : BaseCommand
{
	/// <summary>
	/// This static field is shared by every instance of this command and is written only when a
	/// book is created. If an existing UIRecipeBook was made elsewhere, the field can be null, and
	/// the reuse path only logs an error.
	/// </summary>
	public static Canvas canvas = null;
    [Inject]
    public RecipeBookModel recipeBookModel { get; private set; }
    [Inject]
    public IngredientsInventoryModel inventory { get; private set; }


    public override void Execute()
    {
        // GameObject.Find ignores inactive objects, so a book whose GameObject is inactive counts
        // as absent and a new copy is made.
        GameObject goUIRecipeBook = GameObject.Find("UIRecipeBook");

        if (goUIRecipeBook == null)
        {
            Object uiRecipeBook = Resources.Load("Prefabs/UI/UIRecipeBook", typeof(GameObject));

            if (!uiRecipeBook)
            {
                Log.Error("Resources.Load  UIRecipeBook == NULL");
            }
            else
            {
                // No parent is given, so the book is created at the scene root.
                GameObject goCreatedUIRecipeBook = Object.Instantiate(uiRecipeBook) as GameObject;
                goCreatedUIRecipeBook.name = "UIRecipeBook";
                // Moves the book to the last position in the scene hierarchy.
                goCreatedUIRecipeBook.transform.SetAsLastSibling();
                canvas = goCreatedUIRecipeBook.GetComponent<Canvas>();

                var cameraObject = getCamera();

                if (cameraObject != null)
                {
                    var camera = cameraObject.GetComponent<Camera>();
                    var recipeCanvas = goCreatedUIRecipeBook.GetComponent<Canvas>();
                    if (recipeCanvas != null && camera != null)
                    {
                        recipeCanvas.renderMode = RenderMode.ScreenSpaceCamera;
                        recipeCanvas.worldCamera = camera;
                    }
                }
                UIRecipeBookView view = goCreatedUIRecipeBook.GetComponent<UIRecipeBookView>();
                if (view)
                {
                    mediationBinder.Trigger(strange.extensions.mediation.api.MediationEvent.AWAKE, view);
                    // The inventory is dispatched after AWAKE, so anything mediation sets up for
                    // the view exists before the update is sent.
                    dispatcher.Dispatch(EventGlobal.E_UpdateRecipeBookView, inventory);
                    // The as-cast yields null for missing or non-Recipe data, and the book then
                    // opens without jumping to a recipe.
                    Recipe data = eventData.data as Recipe;
                    if (data != null) { view.GoToRecipe(data); }
                }
                else
                {
                    Log.Error("View == NULL");
                }
            }
        }
        else
        {
            // A book hidden by turning off its canvas keeps its object active, which is the case
            // this branch restores.
            if (canvas != null)
            {
                canvas.enabled = true;
            }
            else Log.Error("canvas UIRecipeBook == NULL");

        }
        Log.Write("UIRecipeBookShowCommand");

    }
}
