/*
 * Describes one ingredient, either plain or carrying an added taste, with localized names and a
 * prefab that is loaded lazily. FullID joins the ID and the taste ID and serves as the catalogue
 * key, while Equals compares plain IDs only.
 */
using UnityEngine;

public class Ingredient : IInventorySlot
{
    public const string FULL_NAME_FORMAT = "{0} {1}";
    public string ID { get; private set; }
    public string Name { get; private set; }
    public string AdditionTaste { get; private set; }
    public string AdditionTasteID { get; private set; }
    public string BasePrefabReference { get; private set; }
    public string FullPrefabReference { get; private set; }
    private GameObject prefab;
    public GameObject Prefab
    {
        get
        {
            // Tries the taste-specific path first, then the plain one; a failed load leaves the
            // field null, so the next access tries again.
            if (prefab == null)
            {
                prefab = Resources.Load<GameObject>(FullPrefabReference);
                if (prefab == null)
                    prefab = Resources.Load<GameObject>(BasePrefabReference);
                if (prefab == null)
                    Debug.LogError("Ingredient.Prefab " + Name + " on path " + BasePrefabReference + " does not exist.");
            }
            return prefab;
        }
    }

    public Ingredient(string name, string prefabReference, string additionTaste = "", string prefabSuffix = null)
    {
        ID = name;
        Name = LocalizationManager.GetText(name);
        BasePrefabReference = prefabReference;
        AdditionTasteID = additionTaste;
        AdditionTaste = LocalizationManager.GetText(additionTaste);
        // Concatenating a null suffix adds nothing, so plain ingredients get the base path.
        FullPrefabReference = prefabReference + prefabSuffix;
    }

    public string FullName
    {
        get { return string.IsNullOrEmpty(AdditionTasteID) ? Name : string.Format(FULL_NAME_FORMAT, Name, AdditionTaste); }
    }
    public string FullID
    {
        get { return ID + AdditionTasteID; }
    }
    public bool Equals(Ingredient other)
    {
        if (other == null)
        {
            return false;
        }
        // The taste is ignored, so a tasted variant equals its plain ingredient.
        return ID == other.ID;
    }
    public void UnloadPrefab()
    {
        prefab = null;
    }
}
