/*
 * Builds the catalogue of ingredients from two JSON text resources and looks them up by key. Each
 * ingredient entry yields a plain ingredient plus one variant per listed taste, and all of them
 * are stored under their FullID. The indexer falls back to matching the localized full name, and
 * GetIngredientWithTaste picks a random tasted variant.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

public class IngredientsPrototypeManager
{
    public const string INGREDIENTS_FILE_PATH = "ingredients";
    public const string ADDITION_TASTES_FILE_PATH = "additionTastes";

    private Dictionary<string, Ingredient> items;
    private List<string> tastes;
    /// <summary>
    /// Parallel to tastes: index i holds the prefab suffix for taste i.
    /// </summary>
    private List<string> tastesPrefabSuffix;

    public IngredientsPrototypeManager()
    {
        Debug.Log("IngredientsPrototypeManager");
        items = new Dictionary<string, Ingredient>();
        tastes = new List<string>();
        tastesPrefabSuffix = new List<string>();
        TextAsset textFile = Resources.Load<TextAsset>(INGREDIENTS_FILE_PATH);
        SimpleJSON.JSONNode jsonString = SimpleJSON.JSONNode.Parse(textFile.text);

        textFile = Resources.Load<TextAsset>(ADDITION_TASTES_FILE_PATH);
        SimpleJSON.JSONNode jsonTastesString = SimpleJSON.JSONNode.Parse(textFile.text);

        // Tastes are read first because each ingredient's variants are built from them.
        foreach (SimpleJSON.JSONClass tastesData in jsonTastesString.AsArray)
        {
            tastes.Add(tastesData["name"]);
            tastesPrefabSuffix.Add(tastesData["prefab_name_suffix"]);
        }

        foreach (SimpleJSON.JSONClass IngredientData in jsonString.AsArray)
        {
            Ingredient newItem = new Ingredient(IngredientData["name"], IngredientData["prefabReference"]);
            // Keys are the name plus the taste ID; for example, ingredient X with tastes T1 and T2
            // gives X, XT1 and XT2. A repeated key makes Dictionary.Add throw.
            items.Add(newItem.FullID, newItem);
            foreach (Pair<string, string> taste in tastes.Zip(tastesPrefabSuffix, (string taste, string suffix) => new Pair<string, string>(taste, suffix)))
            {
                newItem = new Ingredient(IngredientData["name"], IngredientData["prefabReference"], taste.Taste, taste.Suffix);
                items.Add(newItem.FullID, newItem);
            }
        }
        Debug.Log("IngredientsPrototypeManager1");
    }

    public Ingredient this[string key]
    {
        get
        {
            if (items.ContainsKey(key)) return items[key];
            // On an exact FullID miss, it scans by FullName, the localized display name, before
            // logging an error and returning null.
            Log.Warning("Wrong save key: " + key);
            foreach (var item in All())
            {
                if (item.FullName == key) return item;
            }
            Debug.LogError("IngredientsFactory[key]: key '" + key + "' does not exist!");
            return null;
        }
    }

    public Ingredient GetIngredientWithTaste(string id)
    {
        // The integer Random.Range excludes its upper bound, so any loaded taste can be picked; at
        // least one taste must be loaded.
        string taste = tastes[UnityEngine.Random.Range(0, tastes.Count)];
        string tastedID = id + taste;
        return this[tastedID];
    }

    public ICollection<Ingredient> All()
    {
        return items.Values;
    }
}
