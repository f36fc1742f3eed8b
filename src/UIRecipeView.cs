/*
 * Shows one recipe entry in the recipe book. UpdateView takes a recipe and the inventory. A locked
 * recipe shows a locker and clears the texts. An unlocked one rebuilds its ingredient and sweet
 * icons, dims whatever is missing from the inventory, and enables the use button only when both
 * ingredients exist. Clicking use dispatches the shown recipe to start cooking.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRecipeView : BaseView
{
    /// <summary>
    /// Last recipe applied, or null before the first update. It is compared by reference to skip
    /// repeat updates.
    /// </summary>
    public Recipe model { get; private set; }

    [SerializeField]
    private Text sweetNameText;

    [SerializeField]
    private Text energyText;

    [SerializeField]
    private Transform firstIngredientContainer;

    [SerializeField]
    private Transform secondIngredientContainer;

    [SerializeField]
    private Button useRecipeButton;

    [SerializeField]
    private GameObject lockerGO;

    [SerializeField]
    private Material grayScaleMaterial;

    [SerializeField]
    private Material lightMaterial;

    [SerializeField]
    private GameObject recipeGO;

    [SerializeField]
    private Transform sweetContainer;

    [SerializeField]
    private Color disableColor;

    /// <summary>
    /// Sweet instance from the previous update, destroyed before a new one is made.
    /// </summary>
    private GameObject sweetGO;

    public void LoadView()
    {
        AddListenerToButton(useRecipeButton, OnUseRecipeClicked);
    }

    private void Update()
    {
        
    }

    public void RemoveView()
    {
        return;
    }

    public void UpdateView(Recipe newModel, IngredientsInventoryModel inventory)
    {
        // Because the same recipe returns early, inventory changes alone do not refresh an entry
        // already showing that recipe.
        if (newModel == null ||
            newModel == model)
        {
            return;
        }

        model = newModel;

        if (model.Unlocked)
        {
            if (sweetGO != null)
            {
                Destroy(sweetGO);
            }

            useRecipeButton.interactable = inventory.Exist(model.FirstIngredient) && inventory.Exist(model.SecondIngredient);

            lockerGO.SetActive(false);
            recipeGO.SetActive(true);

            // Ingredient icons are instantiated on every change of recipe; the older ones are
            // destroyed first so each container holds only one.
            foreach (Transform icon in firstIngredientContainer) Destroy(icon.gameObject);
            foreach (Transform icon in secondIngredientContainer) Destroy(icon.gameObject);
            var iconImage = Instantiate(model.FirstIngredient.Prefab, firstIngredientContainer).GetComponent<Image>();
            // A null material falls back to the default UI material; lightMaterial marks an
            // ingredient that is not in the inventory.
            iconImage.material = inventory.Exist(model.FirstIngredient) ? null : lightMaterial;

            iconImage = Instantiate(model.SecondIngredient.Prefab, secondIngredientContainer).GetComponent<Image>();
            iconImage.material = inventory.Exist(model.SecondIngredient) ? null : lightMaterial;

            sweetNameText.text = model.SweetName;
            energyText.text = string.Format("{0}", model.SweetEnergy);

            sweetGO = Instantiate(Resources.Load<GameObject>(model.SweetPrefabReference), sweetContainer);
            var sweetImage = sweetGO.GetComponent<Image>();
            if (sweetImage != null)
            {
                // The sweet shows at full colour only when both ingredients exist; otherwise it
                // gets lightMaterial and disableColor.
                sweetImage.material = inventory.Exist(model.FirstIngredient) && inventory.Exist(model.SecondIngredient) ? null : lightMaterial;
                sweetImage.color = inventory.Exist(model.FirstIngredient) && inventory.Exist(model.SecondIngredient) ? Color.white : disableColor;
            }
        }
        else
        {
            // The locked state hides recipeGO and blanks the name and energy.
            lockerGO.SetActive(true);
            recipeGO.SetActive(false);
            sweetNameText.text = string.Empty;
            energyText.text = string.Empty;
        }
    }

    private void OnUseRecipeClicked()
    {
        dispatcher.Dispatch(EventGlobal.E_CookingFillRecipe, model);
    }
}
