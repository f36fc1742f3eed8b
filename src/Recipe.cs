/*
 * Pairs two ingredients and a cook type with the sweet they produce. It keeps an unlock flag
 * persisted in PlayerPrefs under the sweet's ID, so recipes sharing a sweet also share the flag.
 */
using UnityEngine;

public class Recipe
{
    public Ingredient FirstIngredient { get; private set; }
    public Ingredient SecondIngredient { get; private set; }
    public CookType CookType { get; private set; }
    public string SweetName { get { return Sweet.Name; } }
    public int SweetEnergy { get { return Sweet.Energy; } }
    public string SweetPrefabReference { get { return Sweet.PrefabRefference; } }
    public bool Unlocked { get; private set; }
    private Sweet Sweet;

    public Recipe(Ingredient first, Ingredient second, CookType type, Sweet sweet, bool usePlayerPrefs = true, bool unlocked = false)
    {
        FirstIngredient = first;
        SecondIngredient = second;
        this.CookType = type;
        Sweet = sweet;
        // With usePlayerPrefs false, the passed flag is used and nothing is read.
        if (usePlayerPrefs)
            Unlocked = PlayerPrefs.HasKey(sweet.ID);
        else
            Unlocked = unlocked;
    }

    public void Unlock()
    {
        Unlocked = true;
        PlayerPrefs.SetInt(Sweet.ID, 1);
    }
    public void Lock()
    {
        Unlocked = false;
        PlayerPrefs.DeleteKey(Sweet.ID);
    }

    public Sweet Cook(Ingredient first, Ingredient second, CookType type)
    {
        if (Match(first, second, type))
        {
            // The taste comes from the first ingredient if it has one, otherwise from the second;
            // for example, a plain ingredient plus a tasted one yields a sweet with that taste.
            Sweet newSweet = Sweet.Copy(string.IsNullOrEmpty(first.AdditionTasteID) ? second.AdditionTasteID : first.AdditionTasteID);
            return newSweet;
        }
        return null;
    }

    public bool Match(Ingredient first, Ingredient second, CookType type)
    {
        // Ingredient order does not matter, and equality is by ingredient ID.
        return ((first.Equals(FirstIngredient) && second.Equals(SecondIngredient)
            || second.Equals(FirstIngredient) && first.Equals(SecondIngredient))
            && CookType == type);
    }
}
