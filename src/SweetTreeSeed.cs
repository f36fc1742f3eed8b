/*
 * Describes one seed prototype: its key, its localized name, its drop chance, a lazily loaded
 * prefab and the prototype tree it grows into.
 */
using SimpleJSON;
using UnityEngine;

public class SweetTreeSeed : IInventorySlot
{
    public string Name { get; private set; }
    public string ID { get; private set; }
    public int DropChance { get; private set; }

    public string PrefabReference { get; private set; }
    public string TreePrefabReference { get; private set; }

    public GameObject Prefab
    {
        get
        {
            if (prefab == null)
            {
                // A loaded prefab is cached; a failed load is logged and retried on the next
                // access.
                prefab = Resources.Load<GameObject>(PrefabReference);

                if (prefab == null)
                {
                    Debug.LogError("Seeds.Prefab " + Name + " on path " + PrefabReference + " does not exist.");
                }
            }
            return prefab;
        }
    }

    private SweetTree tree;
    private GameObject prefab;

    public SweetTreeSeed(string name, int dropChance, string prefabReference, SweetTree tree)
    {
    	// ID keeps the raw key used for lookups and equality, while Name holds the localized text.
    	ID = name;
    	Name = LocalizationManager.GetText(name);
        DropChance = dropChance;
        this.PrefabReference = prefabReference;
        this.tree = tree;
    }

    public SweetTree GetTreeCopy()
    {
        return tree.Copy();
    }

    public bool Equals(SweetTreeSeed other)
    {
        // Seeds match by ID, so two instances with the same key are equal.
        return !ReferenceEquals(other, null) && other.ID == this.ID;
    }

    public bool HasBeenGrowed()
    {
        return tree.HasBeenGrowed();
    }
}
