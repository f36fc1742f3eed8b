/*
 * Loads the seed prototypes from the JSON text resource SEED_FILE_PATH. For each entry it builds a
 * SweetTree and a SweetTreeSeed, keyed by the entry's name, and adds the seed's drop chance to a
 * running sum. Lookups go by key, with a fallback on the localized Name. GetRandom draws a seed
 * weighted by drop chance, and GrowedTreesCount counts the prototypes whose tree has grown.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class SweetTreePrototypeManager
{
	public const string SEED_FILE_PATH = "sweetTreeSeeds";

    private Dictionary<string, SweetTreeSeed> items;

    private int dropChancesSum;
    public SweetTreePrototypeManager()
    {
        items = new Dictionary<string, SweetTreeSeed>();
        var txt = Resources.Load<TextAsset>(SEED_FILE_PATH);
        var json = JSONNode.Parse(txt.text);
        SweetTree tree;
        SweetTreeSeed seed;
        foreach (var item in json.AsArray)
        {
            tree = new SweetTree(item["sproutPrefabReference"],
                item["plantPrefabReference"],
                item["treePrefabReference"],
                item["fruitfulPrefabReference"],
                item["deadPrefabReference"],
                item["fruitfulsCount"],
                item["sproutGrowingTime"],
                item["plantGrowingTime"],
                item["treeGrowingTime"],
                item["ingredientName"],
                item["rareIngredientDropChance"],
                item["droppedIngredientsCount"]);
            seed = new SweetTreeSeed(item["name"], item["dropChance"],item["seedPrefabReference"], tree);
            // Dictionary.Add throws on a duplicate key, so each entry's name must be unique.
            items.Add(item["name"], seed);

            dropChancesSum += seed.DropChance;
        }
    }
    public SweetTreeSeed this[string key]
    {
        get
        {

            if (items.ContainsKey(key))
            {
                return items[key];
            }
            Log.Warning("Wrong save key: "+key);

            // The fallback matches Name, which holds the localized text rather than the key.
            foreach (var item in All())
            {
                if (item.Name == key)
                {
                    return item;
                }
            }

            Debug.LogError("SweetTreePrototypeManager[key]: key '" + key + "' does not exist!");
            return null;
        }
    }

    public SweetTreeSeed GetRandom(int addChance)
    {
        // Each seed's weight is its DropChance plus addChance. With chances 10 and 30 and
        // addChance 5, the weights are 15 and 35 and the total is 50. Rolls 0-14 pick the first
        // seed in enumeration order, and rolls 15-49 pick the second.
        var delta = items.Count * addChance;
        int maxDropChancesSum = dropChancesSum + delta;
        int rand = UnityEngine.Random.Range(0, maxDropChancesSum);
        int sum = 0;
        foreach (var item in items.Values)
        {
            sum += item.DropChance + addChance;
            if (sum > rand)
            {
                return item;
            }
        }
        // Reached only if no cumulative weight exceeds the roll, for example when every weight is
        // zero.
        Debug.LogError("SweetTreePrototypeManager.GetRandom Algorithm Error");

        return null;
    }

    public ICollection<SweetTreeSeed> All()
    {
        return items.Values;
    }

    public int GrowedTreesCount()
    {
        int trees = 0;

        foreach (var seed in All())
        {
            if (seed.HasBeenGrowed())
            {
            	trees++;
            }
        }

        return trees;
    }
}
