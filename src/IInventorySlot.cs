/// <summary>
/// Marks what an inventory slot can hold (Ingredient, SweetTreeSeed).
/// </summary>
public interface IInventorySlot
{
}
