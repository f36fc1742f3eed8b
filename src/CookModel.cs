/*
 * Holds the two cooking slots, the cooking method and the last cooked sweet, and turns the slot
 * contents into a sweet. Ingredients go in through PutIngredient and come out through
 * RemoveIngredient. Cook matches them against the injected recipe book, unlocks the matched
 * recipe, saves the inputs to PlayerPrefs and clears the slots. LoadCookedSweet replays that save
 * through Cook on restart, and RemoveResultSweet erases it. Baking and glazing cannot be selected
 * until UnlockCookType stores their keys.
 */
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.signal.impl;
using strange.extensions.command.impl;

public enum CookingSlotId
{
    First,
    Second
}

public class CookModel
{
    public Ingredient FirstIngredient { get; private set; }
    public Ingredient SecondIngredient { get; private set; }
    public Sweet ResultSweet { get; private set; }
    /// <summary>
    /// Starts as Mixing, and SetCookType refuses Baking and Glazing until they are unlocked.
    /// </summary>
    public CookType cookType { get; private set; }
    public Sweet SelectedRecipeSweet { get; private set; }
    public bool BakeUnlocked { get; private set; }
    public bool GlazeUnlocked { get; private set; }
    [Inject]
    public RecipeBookModel recipeBook { get; private set; }

    /// <summary>
    /// Single listener set by OnUpdateData, where a later call replaces the earlier one; only
    /// UnlockCookType fires it.
    /// </summary>
    private UnityAction onUpdate;

    public const string SMTH_SWEET_ID = "smth_sweet";
    public const string RECIPE_BOOK_PREFAB_REFERENCE = "Prefabs/Cooking/Sweets/bookIcon";
    public const string UNKNOWN_SWEET_PREFAB_REFERENCE = "Prefabs/Cooking/Sweets/unknownRecipe";
    public const string SMTH_SWEET_PREFAB_REFERENCE = "Prefabs/Cooking/Sweets/smthSweet";
    public const int SMTH_SWEET_SUN_ENERGY = 5;
    public const int BAKE_PRICE = 50;
    public const int GLAZE_PRICE = 75;

    /// <summary>
    /// Fallback result for a pair that matches no recipe; the same instance is handed out each
    /// time.
    /// </summary>
    private Sweet smthSweet;

    public CookModel()
    {
        cookType = CookType.Mixing;
        smthSweet = new Sweet(SMTH_SWEET_ID, SMTH_SWEET_SUN_ENERGY, SMTH_SWEET_PREFAB_REFERENCE);
        // Only the presence of these keys counts; the stored value is never read.
        BakeUnlocked = PlayerPrefs.HasKey("BakeUnlocked");
        GlazeUnlocked = PlayerPrefs.HasKey("GlazeUnlocked");
    }

    private void SaveResultSweet()
    {
        // Stores the inputs rather than the sweet, so the result is rebuilt by Cook on load; this
        // must run while both slots are still filled.
        PlayerPrefs.SetString("CookedFirstIngredient", FirstIngredient.FullID);
        PlayerPrefs.SetString("CookedSecondIngredient", SecondIngredient.FullID);
        PlayerPrefs.SetInt("CookedType", (int)cookType);
    }

    public void LoadCookedSweet()
    {
        if (PlayerPrefs.HasKey("CookedFirstIngredient")
            && PlayerPrefs.HasKey("CookedSecondIngredient")
            && PlayerPrefs.HasKey("CookedType"))
        {
            // The keys are FullIDs, so tasted ingredients come back with their taste; replaying
            // Cook also rewrites the same save and clears the slots again.
            FirstIngredient = recipeBook.ingredientPrototypes[PlayerPrefs.GetString("CookedFirstIngredient")];
            SecondIngredient = recipeBook.ingredientPrototypes[PlayerPrefs.GetString("CookedSecondIngredient")];
            cookType = (CookType)PlayerPrefs.GetInt("CookedType");
            Cook();
        }
    }

    public void Cook()
    {
        // With an empty slot nothing happens, and ResultSweet keeps its previous value.
        if (FirstIngredient == null || SecondIngredient == null) return;
        Recipe recipe = MatchRecipe();
        Sweet newSweet = null;
        if (recipe != null)
        {
            newSweet = recipe.Cook(FirstIngredient, SecondIngredient, cookType);
            recipeBook.Unlock(recipe);
        }
        // Saved before the slots are cleared below, because it reads both ingredients.
        SaveResultSweet();
        // An unmatched pair still yields the fallback sweet, so ResultSweet is not null after a
        // completed Cook.
        ResultSweet = newSweet == null ? smthSweet : newSweet;
        FirstIngredient = null;
        SecondIngredient = null;
        SelectedRecipeSweet = null;
    }
    public void RemoveResultSweet()
    {
        PlayerPrefs.DeleteKey("CookedFirstIngredient");
        PlayerPrefs.DeleteKey("CookedSecondIngredient");
        PlayerPrefs.DeleteKey("CookedType");
        ResultSweet = null;
    }
    public bool PutIngredient(Ingredient ingredient)
    {
        // The first slot is filled only if it is empty and the item differs from the second;
        // otherwise the second slot is overwritten unless the item equals the first. Equality is
        // by ID, so a tasted variant of the first ingredient is refused. Example: with A first,
        // putting A returns false, and putting B fills or replaces the second slot.
        if (FirstIngredient == null && !ingredient.Equals(SecondIngredient))
            FirstIngredient = ingredient;
        else if (!ingredient.Equals(FirstIngredient))
            SecondIngredient = ingredient;
        else
            return false;
        return true;
    }
    public Ingredient RemoveIngredient(CookingSlotId id)
    {
        // Any change to the slots drops the preview set by ShowResultSweet.
        SelectedRecipeSweet = null;
        if (id == CookingSlotId.First)
        {
            Ingredient removed = FirstIngredient;
            FirstIngredient = null;
            return removed;
        }
        else
        {
            Ingredient removed = SecondIngredient;
            SecondIngredient = null;
            return removed;
        }
    }
    public Recipe MatchRecipe()
    {
        if (FirstIngredient == null || SecondIngredient == null) return null;
        // Returns the first recipe in book order that matches both ingredients, in either order,
        // and the current cook type; locked recipes count here too.
        foreach (Recipe recipe in recipeBook.recipes)
        {
            if (recipe.Match(FirstIngredient, SecondIngredient, cookType))
                return recipe;
        }
        return null;
    }
    public void ShowResultSweet()
    {
        // Preview only: it searches unlocked recipes alone and never unlocks, saves or clears
        // anything, so a pair that matches only a locked recipe leaves SelectedRecipeSweet null.
        if (FirstIngredient == null || SecondIngredient == null) return;

        Sweet result = null;
        foreach (Recipe recipe in recipeBook.recipes)
        {
            if (!recipe.Unlocked) continue;

            result = recipe.Cook(FirstIngredient, SecondIngredient, cookType);
            if (result != null)
                break;
        }
        SelectedRecipeSweet = result;
    }

    public void SetCookType(CookType type)
    {
        // A locked type is ignored silently, and the current type stays in place.
        if ((type == CookType.Baking && !BakeUnlocked)
            || (type == CookType.Glazing && !GlazeUnlocked))
            return;
        cookType = type;
    }

    public void UnlockCookType(CookType type)
    {
        if (type == CookType.Baking)
        {
            // The constructor reads back only whether the key exists, so the stored 0 still counts
            // as unlocked.
            PlayerPrefs.SetInt("BakeUnlocked", 0);
            BakeUnlocked = true;
        }
        if (type == CookType.Glazing)
        {
            PlayerPrefs.SetInt("GlazeUnlocked", 0);
            GlazeUnlocked = true;
        }
        if (onUpdate != null)
            onUpdate();
    }

    public void OnUpdateData(UnityAction action)
    {
        onUpdate = action;
    }
}
