using UnityEngine;

/// <summary>
/// What an inventory slot can hold (Ingredient, SweetTreeSeed): its icon prefab.
/// </summary>
public interface IInventorySlot
{
	GameObject Prefab { get; }
}
