/// <summary>
/// Describes a reward: ingredient and seed slots, a coin amount, and a flag for marker bonuses. The
/// two list methods expand each slot into its item repeated Count times, so callers get one entry
/// per unit.
/// </summary>
public class BonusModel
{
    public System.Collections.Generic.List<InventorySlotModel<Ingredient>> ingredients;
    public System.Collections.Generic.List<InventorySlotModel<SweetTreeSeed>> seeds;
    public int coins;
    public bool isVumarkBonus;

    public BonusModel()
    {
        ingredients = new System.Collections.Generic.List<InventorySlotModel<Ingredient>>();
        seeds = new System.Collections.Generic.List<InventorySlotModel<SweetTreeSeed>>();
    }

    public System.Collections.Generic.List<Ingredient> GetIngredientsList()
    {
        System.Collections.Generic.List<Ingredient> result = new System.Collections.Generic.List<Ingredient>();

        foreach (InventorySlotModel<Ingredient> item in ingredients)
        {
            // Example: a slot whose Count is 3 adds the same item reference three times. A Count
            // of zero or less adds nothing.
            for (int i = 0; i < item.Count; i++)
            {
                result.Add(item.Item);
            }
        }

        return result;
    }

    public System.Collections.Generic.List<SweetTreeSeed> GetSeedsList()
    {
        System.Collections.Generic.List<SweetTreeSeed> result = new System.Collections.Generic.List<SweetTreeSeed>();

        foreach (var item in seeds)
        {
            for (int i = 0; i < item.Count; i++)
            {
                result.Add(item.Item);
            }
        }

        return result;
    }
}
