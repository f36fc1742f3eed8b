/*
 * Holds one tree type's growth data: prefab paths for each stage, stage durations, crop count and
 * drop settings. Copy gives each planted cell its own instance. Harvest builds one crop's
 * ingredients from the ingredient catalogue and records in PlayerPrefs that this ingredient's tree
 * has borne fruit, which HasBeenGrowed reads back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SweetTree
{
    public string SproutPrefabReference { get; private set; }
    public string PlantPrefabReference { get; private set; }
    public string TreePrefabReference { get; private set; }
    public string FruitfulPrefabReference { get; private set; }
    public string DeadPrefabReference { get; private set; }
    /// <summary>
    /// The number of crops a planting yields before it dies; the cell counts these down.
    /// </summary>
    public int FruitfulsCount { get; private set; }
    /// <summary>
    /// Stage durations in seconds, measured by the cell from its planting time or last harvest.
    /// </summary>
    public float SproutGrowingTime { get; private set; }
    public float PlantGrowingTime { get; private set; }
    public float TreeGrowingTime { get; private set; }
    public string IngredientID { get; private set; }
    public float RareIngredientDropChance { get; private set; }
    public int DroppedIngredientsCount { get; private set; }

    public SweetTree(string SproutPrefabReference, string PlantPrefabReference, string TreePrefabReference, string FruitfulPrefabReference, string DeadPrefabReference, int FruitfulsCount, float SproutGrowingTime, float PlantGrowingTime, float TreeGrowingTime, string IngredientID, float RareIngredientDropChance, int DroppedIngredientsCount)
    {
        this.SproutPrefabReference = SproutPrefabReference;
        this.PlantPrefabReference = PlantPrefabReference;
        this.TreePrefabReference = TreePrefabReference;
        this.FruitfulPrefabReference = FruitfulPrefabReference;
        this.DeadPrefabReference = DeadPrefabReference;
        this.FruitfulsCount = FruitfulsCount;
        this.SproutGrowingTime = SproutGrowingTime;
        this.PlantGrowingTime = PlantGrowingTime;
        this.TreeGrowingTime = TreeGrowingTime;
        this.IngredientID = IngredientID;
        this.RareIngredientDropChance = RareIngredientDropChance;
        this.DroppedIngredientsCount = DroppedIngredientsCount;
    }

    public SweetTree Copy()
    {
        return new SweetTree(
            SproutPrefabReference,
            PlantPrefabReference,
            TreePrefabReference,
            FruitfulPrefabReference,
            DeadPrefabReference,
            FruitfulsCount,
            SproutGrowingTime,
            PlantGrowingTime,
            TreeGrowingTime,
            IngredientID,
            RareIngredientDropChance,
            DroppedIngredientsCount
            );
    }

    public List<Ingredient> Harvest(IngredientsPrototypeManager ingredients)
    {
        List<Ingredient> ingredientsList = new List<Ingredient>();
        // Each dropped ingredient rolls on its own: with 3 drops and a chance of 0.25, each of the
        // three has a one-in-four chance of being a random tasted variant instead of the plain
        // one, and a chance of 0 never gives one.
        for (int i = 0; i < DroppedIngredientsCount; i++)
        {
            if (UnityEngine.Random.Range(0f, 1f) < RareIngredientDropChance)
            {
                ingredientsList.Add(ingredients.GetIngredientWithTaste(IngredientID));
            }
            else
            {
                ingredientsList.Add(ingredients[IngredientID]);
            }
        }
        // Written on every harvest, but only the key's presence is read.
        PlayerPrefs.SetInt(IngredientID + "Growed", 1);
        return ingredientsList;
    }

    public bool HasBeenGrowed()
    {
        return PlayerPrefs.HasKey(IngredientID + "Growed");
    }
}
