/*
 * Describes a sweet with its energy, a localized name and a prefab path. Copy makes a fresh sweet
 * carrying a taste, which FullName appends to the name.
 */
using UnityEngine;

public class Sweet
{
    public const string FULL_NAME_FORMAT = "{0} {1}";
    public int Energy { get; private set; }
    public string ID { get; private set; }
    public string Name { get; private set; }
    public int Reaction { get; private set; }
    public string AdditionTasteID { get; private set; }
    public string AdditionTaste { get; private set; }
    public string PrefabRefference { get; private set; }

    public Sweet(string name, int energy, string prefabReference)
    {
        ID = name;
        Name = LocalizationManager.GetText(ID);
        Energy = energy;
        Reaction = GetReaction();
        PrefabRefference = prefabReference;
    }

    public string FullName {
        get { return string.IsNullOrEmpty(AdditionTasteID) ? Name : string.Format(FULL_NAME_FORMAT, Name, AdditionTaste); }
    }
    private int GetReaction()
    {
        // Integer division followed by the clamp gives a value from 1 to 4: energy 25 gives 2 + 1
        // = 3, and energy 45 gives 4, clamped to 3, plus 1 = 4.
        return Mathf.Clamp(Energy / 10, 0, 3) + 1;
    }

    public Sweet Copy(string additionTaste)
    {
        return new Sweet(ID, Energy, PrefabRefference)
        {
            AdditionTasteID = additionTaste,
            AdditionTaste = LocalizationManager.GetText(additionTaste)
        };
    }
}
