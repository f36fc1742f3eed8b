/*
 * Keeps the player's ingredient stacks as slots, one for each distinct ingredient. Each count is
 * mirrored in PlayerPrefs under "ingredient" plus the ingredient's FullID. LoadData rebuilds the
 * list from the prototypes, keeping those whose stored count is above zero. Add creates a slot at
 * 1 or increments an existing one, and Remove decrements a slot and drops it at zero. The UI sees
 * a window of SLOTS_COUNT slots starting at position: GoNext and GoPrevious shift it by one, and
 * LoadData and Remove pull it back when the list shrinks. ingredientsPrototypes is filled by
 * Zenject injection, so it must be set before LoadData runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

public class IngredientsInventoryModel:BaseInventoryModel<Ingredient>
{
    [Inject]
    public IngredientsPrototypeManager ingredientsPrototypes { 
        get;
        private set;
    }
    public IngredientsInventoryModel()
    {
        this.Slots = new List<InventorySlotModel<Ingredient>>();
    }

    public void LoadData()
    {
        this.Slots.Clear();
        var items = ingredientsPrototypes.All();
        foreach (var item in items)
        {
            int num = PlayerPrefs.GetInt("ingredient" + item.FullID, 0);
            if (num > 0)
            {
                this.Slots.Add(new InventorySlotModel<Ingredient>(item, num));
            }
        }
        // Clamp keeps position between 0 and its current value, lowering it to Slots.Count -
        // SLOTS_COUNT when fewer slots remain. For example, position 4 with that difference at 2
        // becomes 2.
        position = Mathf.Clamp(Slots.Count - SLOTS_COUNT, 0, position);
    }
    public override List<InventorySlotModel<Ingredient>> VisibleItems
    {
        get
        {
            // Takes at most SLOTS_COUNT slots from position, and fewer near the end. GetRange
            // returns a new list, while an empty inventory returns Slots itself.
            return Slots.Count == 0 ? Slots : Slots.GetRange(position, position + SLOTS_COUNT > Slots.Count ? Slots.Count - position : SLOTS_COUNT);
        }
    }

    public bool IsEnd()
    {
        return position+SLOTS_COUNT >= Slots.Count;
    }

    public bool IsStart()
    {
        return position <= 0;
    }
    public override InventorySlotModel<Ingredient> Get(int index)
    {
        // index counts from the start of the visible window, and an index past the last stored
        // slot yields null.
        if (index + position < Slots.Count)
            return this.Slots[index + position];
        return null;
    }

    public override void Remove(Ingredient ingredient)
    {
        var item = Slots.Find(item1 => item1.Item == ingredient);
        // The prefix decrement stores the new count before the count is checked for zero.
        PlayerPrefs.SetInt("ingredient" + item.Item.FullID, --item.Count);
        if (item.Count <= 0)
        {
            Slots.Remove(item);
        }
        // A dropped slot moves position back to the last full window (0 with 5 or fewer).
        position = Mathf.Clamp(Slots.Count - SLOTS_COUNT, 0, position);
    }

    public override void Add(Ingredient ingredient)
    {
        if (ingredient == null)
            return;
        if (!Slots.Exists(item => item.Item == ingredient))
        {
            Slots.Add(new InventorySlotModel<Ingredient>(ingredient, 1));
            PlayerPrefs.SetInt("ingredient" + ingredient.FullID, 1);
        }
        else
        {
            var item = Slots.Find(item1 => item1.Item == ingredient);
            PlayerPrefs.SetInt("ingredient" + item.Item.FullID, ++item.Count);
        }
    }

    public override bool Exist(Ingredient item)
    {
        // Add and Remove match slots with ==, while this method matches with Equals.
        return Slots.Exists(x => x.Item.Equals(item));
    }

    public override void Add(List<Ingredient> ingredients)
    {
        Debug.Log(ingredients.ToString());
        foreach (var ingredient in ingredients)
        {
            if (ingredient == null)
                continue;
            if (!Slots.Exists(item => item.Item == ingredient))
            {
                Slots.Add(new InventorySlotModel<Ingredient>(ingredient, 1));
                PlayerPrefs.SetInt("ingredient" + ingredient.FullID, 1);
            }
            else
            {
                var item = Slots.Find(item1 => item1.Item == ingredient);
                PlayerPrefs.SetInt("ingredient" + item.Item.FullID, ++item.Count);
            }
        }
    }

    public override void GoNext()
    {
        if (position + SLOTS_COUNT < Slots.Count)
            position++;
    }

    public override void GoPrevious()
    {
        if (position>0)
            position--;
    }

    public Ingredient FindSameType(Ingredient ingredient)
    {
        // If a slot has the same FullID, the argument itself is returned; otherwise the stored
        // item of the first slot with the same ID is returned.
        if (Slots.Exists(item => (item.Item.FullID == ingredient.FullID)))
            return ingredient;

        return Slots.Find(item => item.Item.ID == ingredient.ID).Item;
    }
}
