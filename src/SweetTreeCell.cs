/*
 * Tracks one field cell through the Locked, Free, Sprout, Plant, Tree, Fruitful and Dead states.
 * It persists the unlock flag, planted seed, remaining crops and timer start in PlayerPrefs, keyed
 * by the cell ID. Update compares the seconds elapsed since plantedDateTime with the cumulative
 * time for the current stage and advances through every stage that has passed. A fruitful tree
 * then waits for the player: Harvest returns the crop and restarts the timer, and
 * NextStateByAction moves the cell to Tree or Dead, or from Dead back to Free.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class SweetTreeCell
{
    public int Id { get; private set; }
    private SweetTree tree;
    public SweetTreeCellStatus status { get; private set; }
    public string PrefabReference
    {
        get
        {
            if (tree == null) return null;
            switch (status)
            {
                case SweetTreeCellStatus.Free:
                    return null;
                case SweetTreeCellStatus.Sprout:
                    return tree.SproutPrefabReference;
                case SweetTreeCellStatus.Plant:
                    return tree.PlantPrefabReference;
                case SweetTreeCellStatus.Tree:
                    return tree.TreePrefabReference;
                case SweetTreeCellStatus.Fruitful:
                    return tree.FruitfulPrefabReference;
                case SweetTreeCellStatus.Dead:
                    return tree.DeadPrefabReference;
                default:
                    return null;
            }
        }
    }
    public bool ReadyToHarvest
    {
        get { return status == SweetTreeCellStatus.Fruitful; }
    }
    /// <summary>
    /// Seconds from plantedDateTime to the end of the current stage, so the values are cumulative.
    /// With stage times of 10, 20 and 30, Sprout ends at 10, Plant at 30 and Tree at 60 on the
    /// first crop; after a harvest the timer restarts and Tree ends at 30.
    /// </summary>
    private float TimeToState
    {
        get
        {
            switch (status)
            {
                case SweetTreeCellStatus.Sprout:
                    return tree.SproutGrowingTime;
                case SweetTreeCellStatus.Plant:
                    return tree.SproutGrowingTime + tree.PlantGrowingTime;
                case SweetTreeCellStatus.Tree:
                    return (FruitfulsLeft == tree.FruitfulsCount) ?
                        tree.SproutGrowingTime + tree.PlantGrowingTime + tree.TreeGrowingTime :
                        tree.TreeGrowingTime;
                default:
                    return 0;
            }
        }
    }
    public TimeSpan TimeToFruitful
    {
        get 
        {
            int totalTime = Mathf.CeilToInt((FruitfulsLeft == tree.FruitfulsCount) ?
                        tree.SproutGrowingTime + tree.PlantGrowingTime + tree.TreeGrowingTime :
                        tree.TreeGrowingTime);
            // The total is rounded up to whole seconds and split, so 3725 s becomes 1 h 2 min 5 s;
            // the result turns negative once the crop is due.
            TimeSpan totalTimeSpan = new TimeSpan(totalTime/3600, totalTime/60%60, totalTime % 60);
            return totalTimeSpan.Subtract(DateTime.Now.Subtract(plantedDateTime));
        }
    }
    public float FruitfulProgress
    {
        get 
        {
            float totalTime = (FruitfulsLeft == tree.FruitfulsCount) ?
    tree.SproutGrowingTime + tree.PlantGrowingTime + tree.TreeGrowingTime :
    tree.TreeGrowingTime;
            float time = (float)DateTime.Now.Subtract(plantedDateTime).TotalSeconds;
            return time / totalTime;
        }
    }
    public float TimeToNextState
    {
        // Zero or less means the current stage is over; states with no duration give minus the
        // elapsed time.
        get { return TimeToState - (float)DateTime.Now.Subtract(plantedDateTime).TotalSeconds; }
    }

    /// <summary>
    /// Crops still to come, decremented by each player action and saved to PlayerPrefs.
    /// </summary>
    private int FruitfulsLeft;

    private DateTime plantedDateTime;

    public SweetTreeCell(int id, SweetTreePrototypeManager seeds)
    {
        Id = id;
        // Cells with an id below START_UNLOCKED_CELLS_COUNT start unlocked, and later ones need a
        // nonzero saved unlock value.
        status = (id >= SweetTreeField.START_UNLOCKED_CELLS_COUNT && PlayerPrefs.GetInt("cellUnlocked" + id, 0) == 0) ? SweetTreeCellStatus.Locked : SweetTreeCellStatus.Free;
        FruitfulsLeft = PlayerPrefs.GetInt("FruitfulsLeft" + id, 0);
        // Stored in the invariant culture's DateTime format, so it is parsed back the same way
        // whatever the device culture; with no saved value it starts from MinValue.
        plantedDateTime = DateTime.Parse(PlayerPrefs.GetString("plantedDateTime" + id, DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

        string plantedTreeID = PlayerPrefs.GetString("plantedTree" + id, string.Empty);
        if (string.IsNullOrEmpty(plantedTreeID)) return;
        SweetTreeSeed seed = seeds[plantedTreeID];
        // A null seed or a locked cell leaves no tree set, so Update returns at once.
        if (seed != null && status == SweetTreeCellStatus.Free)
        {
            tree = seed.GetTreeCopy();
            // No crops left is a dead tree; a harvested one is a tree again, timed from its last
            // harvest; a new one starts as a sprout.
            status = FruitfulsLeft <= 0 ? SweetTreeCellStatus.Dead
                : FruitfulsLeft < tree.FruitfulsCount ? SweetTreeCellStatus.Tree : SweetTreeCellStatus.Sprout;
        }
        // Catches up on time spent away: a fresh sprout with stage times of 10, 20 and 30 and 35 s
        // elapsed moves to Plant, then to Tree, and stops there with 25 s left.
        this.Update();
    }

    private void NextState()
    {
        switch (status)
        {
            case SweetTreeCellStatus.Sprout:
                status = SweetTreeCellStatus.Plant;
                break;
            case SweetTreeCellStatus.Plant:
                status = SweetTreeCellStatus.Tree;
                break;
            case SweetTreeCellStatus.Tree:
                status = SweetTreeCellStatus.Fruitful;
                break;
            case SweetTreeCellStatus.Fruitful:
                // NextStateByAction has already subtracted the crop, so 1 left still means another
                // cycle.
                if (FruitfulsLeft >= 1)
                {
                    PlayerPrefs.SetInt("FruitfulsLeft" + Id, FruitfulsLeft);
                    status = SweetTreeCellStatus.Tree;
                }
                else
                {
                    PlayerPrefs.SetInt("FruitfulsLeft" + Id, 0);
                    status = SweetTreeCellStatus.Dead;
                }
                break;
            case SweetTreeCellStatus.Dead:
                // Clearing the seed key makes the next load start the cell Free, while the tree
                // object stays set.
                PlayerPrefs.SetString("plantedTree" + Id, string.Empty);
                status = SweetTreeCellStatus.Free;
                break;
            default:
                break;
        }
    }

    public void NextStateByAction()
    {
        if (status == SweetTreeCellStatus.Dead || status == SweetTreeCellStatus.Fruitful)
        {
            // For a Fruitful cell this uses up the crop before NextState decides between Tree and
            // Dead.
            FruitfulsLeft--;
            NextState();
            Update();
        }
    }

    public void Update()
    {
        if (tree == null) return;
        // Dead cells, Free cells and Fruitful cells with crops left wait for the player, so time
        // alone never moves them.
        if (status == SweetTreeCellStatus.Dead || ((status == SweetTreeCellStatus.Fruitful) && (FruitfulsLeft > 0)) || (status == SweetTreeCellStatus.Free))
            return;
        if (TimeToNextState <= 0.0f)
        {
            NextState();
            // Recursion applies every stage that passed while the player was away in one call.
            Update();
        }
    }

    public bool TryPlantSeed(SweetTreeSeed seed)
    {
        if (seed == null || status != SweetTreeCellStatus.Free) return false;
        status = SweetTreeCellStatus.Sprout;
        tree = seed.GetTreeCopy();
        // A new planting starts with the full crop count and a fresh timer, and all of it is saved
        // at once so a reload can restore it.
        FruitfulsLeft = tree.FruitfulsCount;
        PlayerPrefs.SetInt("FruitfulsLeft" + Id, FruitfulsLeft);
        plantedDateTime = DateTime.Now;
        PlayerPrefs.SetString("plantedDateTime" + Id, plantedDateTime.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.SetString("plantedTree" + Id, seed.ID);
        return true;
    }

    public bool Unlock()
    {
        if (status == SweetTreeCellStatus.Locked)
        {
            status = SweetTreeCellStatus.Free;

            PlayerPrefs.SetInt("cellUnlocked" + Id, 1);
            return true;
        }
        return false;
    }

    public List<Ingredient> Harvest(IngredientsPrototypeManager ingredients)
    {
        if (ReadyToHarvest)
        {
            // Must run before NextStateByAction, which moves the cell out of Fruitful; resetting
            // the timer here makes the next Tree stage count from now.
            plantedDateTime = DateTime.Now;
            PlayerPrefs.SetString("plantedDateTime" + Id, plantedDateTime.ToString(CultureInfo.InvariantCulture));
            return tree.Harvest(ingredients);
        }
        // A cell that is not ready gives an empty list rather than null.
        return new List<Ingredient>();
    }
}
