/*
 * Models a chest that yields random seeds at a daily rising price. The opening count and the start
 * of the current one-day period are kept in PlayerPrefs. Both the constructor and Update reset the
 * count once a full day has passed. The chest level (Zero, First or Second) is also persisted; it
 * sets the upgrade cost and is passed to the injected seed manager when drawing. OpenChest uses
 * the injected seeds manager, so Zenject injection must be done before it is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

public class ChestModel
{

    private UnityEngine.Events.UnityAction onUpdate;
    private ChestLevel chestLevel;
    private DateTime openingDateTime;
    
    public const int MIN_DROPPED_ITEMS_COUNT = 6;
    /// <summary>
    /// UnityEngine.Random.Range with int bounds excludes the maximum, so a chest drops 6 to 10
    /// seeds.
    /// </summary>
    public const int MAX_DROPPED_ITEMS_COUNT = 11;
    public const int MIN_DIFFERENT_DROPPED_ITENS_COUNT = 3;
    public const int CHEST_PRICE_RISING = 25;
    public const int MAX_CHEST_OPENING_COUNT_PRICE_RISING = 4;

    public ChestModel()
    {
        // A missing key parses as MinValue, which counts as over a day ago and resets the count.
        // The value is written and parsed in the invariant culture, whatever the device culture.
        openingDateTime = DateTime.Parse(PlayerPrefs.GetString("openingDateTime", DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        // TimeSpan.Days counts whole days only, so the reset needs at least 24 hours since the
        // period began.
        if ((DateTime.Now.Subtract(openingDateTime).Days > 0))
        {
            ChestOpeningCount = 0;
            PlayerPrefs.SetInt("chestOpeningCount", ChestOpeningCount);
        }
        else
        {
            ChestOpeningCount = PlayerPrefs.GetInt("chestOpeningCount", 0);
        }
        chestLevel = (ChestLevel)PlayerPrefs.GetInt("chestLevel", 0);
    }

    [Inject]
    public SweetTreePrototypeManager seeds { get; private set; }

    public int ChestOpeningCount { get; private set; }

    public int ChestLevelInt
    {
        get
        {
            switch (chestLevel)
            {
                case ChestLevel.Zero:
                    return 0;
                case ChestLevel.First:
                    return 1;
                default:
                    return 2;
            }
        }
    }

    public DateTime TimeToResetChestPrice
    {
        get
        {
            return openingDateTime.AddDays(1);
        }
    }


    public int Price
    {
        get
        {
            // Example: count 0 costs 25, count 2 costs 75, and a count of 3 or more stays at 100.
            return Mathf.Clamp(ChestOpeningCount + 1, 1, MAX_CHEST_OPENING_COUNT_PRICE_RISING) * CHEST_PRICE_RISING;
        }
    }

    public int UpgradePrice
    {
        get
        {
            switch (chestLevel)
            {
                case ChestLevel.Zero:
                    return 30;
                case ChestLevel.First:
                    return 50;
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Shows the hours and minutes left in the 24-hour window. If the period began 5h30m ago, this
    /// gives "18h 30m".
    /// </summary>
    public string timeToFreeChest
    {
        get
        {
            TimeSpan time = TimeSpan.FromDays(1f);
            var diff = time.Subtract(DateTime.Now.Subtract(openingDateTime));
            return string.Format("{0:00}h {1:00}m", diff.Hours, diff.Minutes);
        }
    }

    public List<SweetTreeSeed> OpenChest()
    {

        List<SweetTreeSeed> result = new List<SweetTreeSeed>();
        HashSet<IInventorySlot> hashSet = new HashSet<IInventorySlot>();

        int seedCount = UnityEngine.Random.Range(MIN_DROPPED_ITEMS_COUNT, MAX_DROPPED_ITEMS_COUNT);



        for (int i = 0; i < seedCount; i++)
        {
            // The level's int value selects the seed pool in the manager.
            SweetTreeSeed seed = seeds.GetRandom((int)chestLevel);

            hashSet.Add(seed);

            // Redraws when keeping this seed would leave fewer slots than the distinct kinds still
            // needed. Example: with 6 slots and four identical draws, the draw at i = 4 gives 3 -
            // 1 == 6 - 4, so it is retried. The last two slots then end up with two new kinds.
            if (MIN_DIFFERENT_DROPPED_ITENS_COUNT - hashSet.Count == seedCount - i)
                i--;
            else
                result.Add(seed);
        }

        // Only the first opening after a reset starts the period. Later openings that day do not
        // move it.
        if (ChestOpeningCount == 0)
        {
            openingDateTime = DateTime.Now;
            PlayerPrefs.SetString("openingDateTime", openingDateTime.ToString(CultureInfo.InvariantCulture));
        }


        // The pre-increment stores the new count, which raises the next Price.
        PlayerPrefs.SetInt("chestOpeningCount", ++ChestOpeningCount);

        return result;
    }

    public void Update()
    {
        if (ChestOpeningCount != 0)
        {
            if (DateTime.Now.Subtract(openingDateTime).Days > 0)
            {
                ChestOpeningCount = 0;
                PlayerPrefs.SetInt("chestOpeningCount", ChestOpeningCount);
            }
        }
    }

    /// <summary>
    /// Moves one level up. At Second it changes nothing but still writes the level, and the
    /// callback fires only when the level actually changed.
    /// </summary>
    public void UpgradeChest()
    {
        if (chestLevel == ChestLevel.Zero)
        {
            chestLevel = ChestLevel.First;
            if (onUpdate != null)
                onUpdate();
        }
        else if (chestLevel == ChestLevel.First)
        {
            chestLevel = ChestLevel.Second;
            if (onUpdate != null)
                onUpdate();
        }

        PlayerPrefs.SetInt("chestLevel", (int)chestLevel);
    }

    public bool IsAbleToUpgrade
    {
        get
        {
            return chestLevel != ChestLevel.Second;
        }
    }

    /// <summary>
    /// Keeps a single callback. A later call replaces the earlier one.
    /// </summary>
    public void OnUpdateData(UnityEngine.Events.UnityAction action)
    {
        onUpdate = action;
    }

}
