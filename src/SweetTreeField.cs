/*
 * Manages a fixed grid of CELLS_COUNT tree cells and tracks which cell is selected. LoadData
 * rebuilds every cell using the injected SweetTreePrototypeManager and selects the first empty
 * cell. TryPlantSeed plants into the selected cell and moves the selection to an empty cell, and
 * MakeActionToCell selects a cell and advances its state. UnlockCell notifies the registered
 * callback when it succeeds, and Update ticks every cell that is not locked. Cells exist only
 * after LoadData, which needs injection to be done first.
 */
using System.Collections.Generic;
using Zenject;
using UnityEngine;
using System;
using UnityEngine.Events;

public class SweetTreeField
{
	public const int CELLS_COUNT = 12;
    public const int START_UNLOCKED_CELLS_COUNT = 3;

    private List<SweetTreeCell> cells = new List<SweetTreeCell>();

    [Inject]
    public SweetTreePrototypeManager trees { get; private set; }

    public int SelectedCell { get; private set; }

    UnityAction onUpdate;

    public SweetTreeField()
    {
        SelectedCell = 0;
    }

    public int UnlockedCells
    {
        get
        {
            int unlocked = 0;
            foreach (var item in cells)
            {
                if (item.status != SweetTreeCellStatus.Locked)
                {
                    ++unlocked;
                }
            }

            return unlocked;
        }
    }

    public int UnlockingPrice
    {
        get
        {
            // The price grows by 5 for each cell beyond the starting ones: with 3 unlocked it is
            // 5, and with 5 unlocked it is 15.
            var unlocked = UnlockedCells - START_UNLOCKED_CELLS_COUNT + 1;
            return unlocked * 5;
        }
    }

    public SweetTreeCellStatus GetCellStatus(int id)
    {
        return cells[id].status;
    }

    public void LoadData()
    {
        cells.Clear();
        for (int i = 0; i < CELLS_COUNT; ++i)
        {
            cells.Add(new SweetTreeCell(i, trees));
        }

        SelectedCell = 0;
        foreach (var item in cells)
        {
            if (item.status == SweetTreeCellStatus.Empty)
            {
                break;
            }
            SelectedCell++;
        }
        // When no cell is empty the loop counts up to CELLS_COUNT, and the modulo turns that into
        // 0.
        SelectedCell%=CELLS_COUNT;
    }
    public bool TryPlantSeed(SweetTreeSeed seed)
    {
        if (cells[SelectedCell].TryPlantSeed(seed))
        {
            
            foreach (var item in cells)
            {
                if (item.status == SweetTreeCellStatus.Empty)
                {
                    // Uses the cell's Id, and LoadData constructs each cell with its list index.
                    // If no cell is empty, the selection stays on the cell just planted.
                    SelectedCell = item.Id;
                    break;
                }
            }

            return true;
        }
        return false;
    }

    public void MakeActionToCell(int cellId)
    {
        if (cellId < 0 || cellId >= cells.Count)
        {
            Debug.LogError("SweetTreeField cells out of range " + cellId);
            return;
        }
        SelectedCell = cellId;
        cells[cellId].NextStateByAction();
    }

    public bool UnlockCell(int id)
    {
        bool isUnlocked = cells[id].Unlock();
        if(isUnlocked)
        {
            if (onUpdate!= null)
            {
                onUpdate();
            }
            return true;
        }
        return false;
    }

    public SweetTreeCell this[int id]
    {
        get
        {
            if (id < 0 || id >= cells.Count)
            {
                // Out-of-range ids, including any id before LoadData runs, return null.
                return null;
            }
            return cells[id];
        }
    }

    public void Update()
    {
        foreach (var item in cells)
        {
            if (item.status == SweetTreeCellStatus.Locked)
            {
                continue;
            }

            item.Update();
        }
    }

    public void OnUpdateData(UnityAction action)
    {
        this.onUpdate = action;
    }
}
