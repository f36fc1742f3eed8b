/*
 * Loads the recipe list once from a JSON resource, resolving ingredient names through the injected
 * catalogue, and answers counts and filters over that list. Unlock marks a recipe and notifies the
 * single listener only when the recipe was locked before. LoadRecipes must run before the other
 * members, since recipes stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecipeBookModel
{
    public List<Recipe> recipes;

    [Inject]
    public IngredientsPrototypeManager ingredientPrototypes { get; set; }

    private UnityEngine.Events.UnityAction onUpdate;
    /// <summary>
    /// Guards LoadRecipes, so repeated calls keep the existing list and its recipe objects.
    /// </summary>
    private bool recipesLoaded;

    private const string FILE_PATH = "recipes";

    /// <summary>
    /// Recounted on every access by scanning all recipes.
    /// </summary>
    public int UnlockedRecipesCount
    {
        get
        {
            int count = 0;
            foreach (Recipe recipe in recipes)
            {
                if (recipe.Unlocked) count++;
            }
            return count;
        }
    }
    public int RecipesCount
    {
        get { return recipes.Count; }
    }
    public int RecipesCountByType(CookType type)
    {
        int count = 0;
        foreach (Recipe recipe in recipes)
        {
            if (recipe.CookType == type) count++;
        }
        return count;
    }

    public void LoadRecipes()
    {
        if (recipesLoaded) return;

        recipes = new List<Recipe>();
        TextAsset textFile = Resources.Load<TextAsset>(FILE_PATH);
        SimpleJSON.JSONNode jsonString = SimpleJSON.JSONNode.Parse(textFile.text);
        foreach (SimpleJSON.JSONClass recipeData in jsonString.AsArray)
        {
            string cookingType = (string)recipeData["type"];
            CookType type;
            // Only two type strings are recognised; anything else, including a missing type,
            // becomes Glazing.
            if (cookingType == "смешивание")
            {
                type = CookType.Mixing;
            }
            else if (cookingType == "выпекание")
            {
                type = CookType.Baking;
            }
            else
            {
                type = CookType.Glazing;
            }

            // Unlock state comes from PlayerPrefs, and an ingredient key the catalogue cannot
            // resolve passes null into the recipe.
            Recipe newRecipe = new Recipe(
                ingredientPrototypes[(string)recipeData["first"]],
                ingredientPrototypes[(string)recipeData["second"]],
                type,
                new Sweet(
                    (string)recipeData["sweet"],
                    (int)recipeData["energy"],
                    (string)recipeData["sweet_prefab_reference"]
                    ),
                true,
                false);
            recipes.Add(newRecipe);
        }
        recipesLoaded = true;
    }

    public List<Recipe> GetUnlockedRecipesByCookType(CookType type)
    {
        // Returns a new list, so changing it leaves recipes untouched.
        return recipes.FindAll(delegate (Recipe recipe)
        {
            return recipe.CookType == type && (recipe.Unlocked == true);
        }
           );
    }

    public void OnUpdateData(UnityEngine.Events.UnityAction action)
    {
        // Replaces any previous listener.
        onUpdate = action;
    }

    public void Unlock(Recipe recipe)
    {
        if (recipe != null)
        {
            // The callback fires only on the first unlock, and after the flag is set.
            bool locked = !recipe.Unlocked;
            recipe.Unlock();
            if (onUpdate != null && locked)
                onUpdate();
        }
    }
}
