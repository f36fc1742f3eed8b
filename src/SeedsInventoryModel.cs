/*
 * Keeps the seed inventory as slots with counts and mirrors each count to PlayerPrefs under "seed"
 * plus the seed ID. It shows a window of SLOTS_COUNT slots starting at position. LoadData rebuilds
 * the slots from the injected seed catalogue, Add and Remove change the counts, and GoNext and
 * GoPrevious shift the window one slot at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeedsInventoryModel : BaseInventoryModel<SweetTreeSeed>
{
    [Inject]
    public SweetTreePrototypeManager seedPrototypes { get; private set; }

    public SeedsInventoryModel()
    {
        Slots = new List<InventorySlotModel<SweetTreeSeed>>();
    }

    public void LoadData()
    {
        Slots.Clear();

        foreach (SweetTreeSeed seed in seedPrototypes.All())
        {
            // Only seeds with a positive stored count get a slot, and they appear in catalogue
            // order.
            int count = PlayerPrefs.GetInt("seed" + seed.ID, 0);
            if (count > 0)
            {
                Slots.Add(new InventorySlotModel<SweetTreeSeed>(seed, count));
            }
        }
        // This clamp can only lower position: the result is the smaller of position and the start
        // of the last full window, and never below 0.
        position = Mathf.Clamp(Slots.Count - SLOTS_COUNT, 0, position);
    }

    public override List<InventorySlotModel<SweetTreeSeed>> VisibleItems
    {
        get
        {
            // Takes fewer than SLOTS_COUNT slots when the window runs past the end; for example,
            // with 3 slots, position 0 and a SLOTS_COUNT of 5, it returns 3.
            return Slots.GetRange(position, position + SLOTS_COUNT > Slots.Count ? Slots.Count - position : SLOTS_COUNT);
        }
    }

    public bool IsEnd()
    {
        return position + SLOTS_COUNT >= Slots.Count;
    }
    public bool IsStart()
    {
        return position <= 0;
    }

    public override InventorySlotModel<SweetTreeSeed> Get(int index)
    {
        // The index is relative to the window, and anything past the last slot gives null.
        if (index + position < Slots.Count)
            return Slots[index + position];
        else
            return null;
    }

    public override void Remove(SweetTreeSeed seed)
    {
        var seedSlot = Slots.Find(delegate (InventorySlotModel<SweetTreeSeed> item)
        {
            return item.Item == seed;
        });
        // Decrements first, then stores the new count; a slot that reaches zero is removed, and
        // its stored 0 makes LoadData skip it.
        PlayerPrefs.SetInt("seed" + seedSlot.Item.ID, --seedSlot.Count);

        if (seedSlot.Count <= 0)
            Slots.Remove(seedSlot);
        // A dropped slot moves position back to the last full window (0 with five or fewer).
        position = Mathf.Clamp(Slots.Count - SLOTS_COUNT, 0, position);
    }

    public override void Add(SweetTreeSeed seed)
    {
        if (seed == null) return;

        // Slots are matched by reference here, whereas Exist uses Equals.
        if (!Slots.Exists(delegate (InventorySlotModel<SweetTreeSeed> item)
        {
            return item.Item == seed;
        }))
        {
            Slots.Add(new InventorySlotModel<SweetTreeSeed>(seed, 1));
            PlayerPrefs.SetInt("seed" + seed.ID, 1);
        }
        else
        {
            var seedSlot = Slots.Find(delegate (InventorySlotModel<SweetTreeSeed> item)
            {
                return item.Item == seed;
            });
            PlayerPrefs.SetInt("seed" + seedSlot.Item.ID, ++seedSlot.Count);
        }
    }

    public override void Add(List<SweetTreeSeed> seeds)
    {
        // Repeats the single-seed Add for each seed and skips nulls.
        foreach (var seed in seeds)
        {
            if (seed == null) continue;

            if (!Slots.Exists(delegate (InventorySlotModel<SweetTreeSeed> item)
            {
                return item.Item == seed;
            }))
            {
                Slots.Add(new InventorySlotModel<SweetTreeSeed>(seed, 1));
                PlayerPrefs.SetInt("seed" + seed.ID, 1);
            }
            else
            {
                var seedSlot = Slots.Find(delegate (InventorySlotModel<SweetTreeSeed> item)
                {
                    return item.Item == seed;
                });
                PlayerPrefs.SetInt("seed" + seedSlot.Item.ID, ++seedSlot.Count);
            }
        }
    }

    public override bool Exist(SweetTreeSeed item)
    {
        return Slots.Exists(x => x.Item.Equals(item));
    }

    public override void GoNext()
    {
        // Advances only while a later slot still lies outside the window.
        if (position + SLOTS_COUNT < Slots.Count)
            position++;
    }

    public override void GoPrevious()
    {
        if (position > 0)
            position--;
    }
}
