/*
 * Tracks which markers (vumarks) the player has opened and maps them to Effect entries. The opened
 * markers are kept in PlayerPrefs as an ordered list under OPEN_ANIMATION_KEY plus 0, 1, 2 and so
 * on, and a marker's position in that list is the number matched against Effect.number. Opening is
 * paced: within a middle band of list sizes, a new marker needs seven days since the last open,
 * measured against originTime. A second list, under OPEN_GAME_ANIMATION_KEY, uses slots 20 to 39
 * and is handled on its own. The one registered callback fires after AddVumark stores a new
 * marker.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

public class AppDataModel
{
    /// <summary>
    /// Caps how many list slots are read. GetOpenVumarksList stops earlier, at the first missing
    /// key.
    /// </summary>
    public static int ANIMATIONS_COUNT = 20;

    public static string OPEN_ANIMATION_KEY = "OpenAnimation_";
    public static string OPEN_GAME_ANIMATION_KEY = "OpenGameVumark_";
    public static string NEW_OPEN_ANIMATION_KEY = "NewEffectOpened";
    public static string LAST_ANIMATION_OPEN_TIME_KEY = "LastAnimationOpenTime";
    public Dictionary<int, Effect> effects = new Dictionary<int, Effect>();
    /// <summary>
    /// Captured once at construction. The timing properties and AddVumark's stored date use this
    /// moment, not the current clock.
    /// </summary>
    public DateTime originTime = DateTime.UtcNow;
    private UnityAction onUpdate;

    public AppDataModel()
    {        
    }

    /// <summary>
    /// Returns the id of the first effect whose number matches, or -1 when none does.
    /// </summary>
    public int GetEffectIdByNumber(int number)
    {
        int vumarkId = -1;
        var results = effects.Values.Where(x => x.number == number).ToArray();

        if (results != null && results.Length > 0)
        {
            vumarkId = results[0].id;
        }

        return vumarkId;
    }

    /// <summary>
    /// Chains marker to list position to effect. For a marker not yet opened, the position is -1,
    /// so the result is -1 unless an effect has number -1.
    /// </summary>
    public int GetEffectIdByVumark(int vumark)
    {
        return GetEffectIdByNumber(GetNumberByVumark(vumark));
    }

    public Effect GetEffectByNumber(int number)
    {
        Effect result = null;
        var results = effects.Values.Where(x => x.number == number).ToArray();

        if (results != null && results.Length > 0)
        {
            result = results[0];
        }

        return result;
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an id with no entry.
    /// </summary>
    public Effect GetEffectById(int id)
    {
        return effects[id];
    }

    /// <summary>
    /// Stored as DateTime.ToBinary written as a decimal string. A missing key reads as
    /// DateTime.MinValue.
    /// </summary>
    public DateTime LastAnimationOpenDate
    {
        get
        {
            var result = DateTime.MinValue;
            if (PlayerPrefs.HasKey(LAST_ANIMATION_OPEN_TIME_KEY))
            {
                long rawDate = Convert.ToInt64(PlayerPrefs.GetString(LAST_ANIMATION_OPEN_TIME_KEY));
                result = DateTime.FromBinary(rawDate);
            }
            return result;
        }
        set
        {
            PlayerPrefs.SetString(LAST_ANIMATION_OPEN_TIME_KEY, value.ToBinary().ToString());
        }
    }

    public TimeSpan TimeToOpenNextAnimation
    {
        get
        {
            // Example: if the last open was at day 0 and originTime is day 3, this gives 4 days.
            // The value turns negative once seven days have passed.
            return LastAnimationOpenDate.AddDays(7).Subtract(originTime);
        }
    }
    
    public bool CanOpenNextAnimation
    {
        get
        {
            int index = GetLastOpenAnimationIndex();
            // With no markers the index is -1, so four or fewer open markers always allow another.
            // Twenty open markers (index 19) also allow it. Between those, the seven-day wait
            // applies.
            return TimeToOpenNextAnimation.TotalSeconds <= 0 || index < 4 || index >= ANIMATIONS_COUNT - 1;
        }
    }

    /// <summary>
    /// Appends at the next free index and records that index as the newest one. A marker already in
    /// any slot is ignored, and then no callback fires.
    /// </summary>
    public void AddVumark(int vumark)
    {
        if (!IsVumarkOpen(vumark))
        {
            int lastOpenIndex = GetLastOpenAnimationIndex();
            PlayerPrefs.SetInt(OPEN_ANIMATION_KEY + (lastOpenIndex + 1), vumark);

            PlayerPrefs.SetInt(NEW_OPEN_ANIMATION_KEY, lastOpenIndex + 1);

            LastAnimationOpenDate = originTime;
            if (onUpdate != null)
                onUpdate();
        }
    }

    public void RemoveVumark(int vumark)
    {
        int lastOpenIndex = GetLastOpenAnimationIndex();
        int index = GetNumberByVumark(vumark);
        // A marker not in the list gets position -1, and nothing is removed.
        if (index < 0) return;
        Debug.Log("LAST INDEX: " + lastOpenIndex);
        // Later markers move down one key, so the keys stay contiguous from 0.
        for (int i = index; i < lastOpenIndex; i++)
            PlayerPrefs.SetInt(OPEN_ANIMATION_KEY + i, PlayerPrefs.GetInt(OPEN_ANIMATION_KEY + (i + 1)));
        PlayerPrefs.DeleteKey(OPEN_ANIMATION_KEY + lastOpenIndex);
        // This does not touch the last-open date and does not fire the callback.
        PlayerPrefs.SetInt(NEW_OPEN_ANIMATION_KEY, lastOpenIndex - 1);
    }

    /// <summary>
    /// Scans all twenty slots without stopping at a gap, unlike GetOpenVumarksList.
    /// </summary>
    public bool IsVumarkOpen(int vumark)
    {
        for (int i = 0; i < ANIMATIONS_COUNT; i++)
        {
            if (PlayerPrefs.HasKey(OPEN_ANIMATION_KEY + i) && PlayerPrefs.GetInt(OPEN_ANIMATION_KEY + i) == vumark)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stops at the first missing key. Entries after a gap are left out, and so are their positions
    /// and the count.
    /// </summary>
    public List<int> GetOpenVumarksList()
    {
        var results = new List<int>();
        for (int i = 0; i < ANIMATIONS_COUNT; i++)
        {
            if (PlayerPrefs.HasKey(OPEN_ANIMATION_KEY + i))
            {
                results.Add(PlayerPrefs.GetInt(OPEN_ANIMATION_KEY + i));
            }
            else
            {
                break;
            }
        }
        return results;
    }

    public int GetNumberByVumark(int vumark)
    {
        return GetOpenVumarksList().IndexOf(vumark);
    }

    /// <summary>
    /// Any number outside 0 to Count-1 gives -1.
    /// </summary>
    public int GetVumarkByNumber(int number)
    {
        var list = GetOpenVumarksList();
        if (number >= list.Count || number < 0)
        {
            return -1;
        }
        else
        {
            return list[number];
        }
    }

    /// <summary>
    /// Gives -1 when the list is empty, so the first append writes key 0.
    /// </summary>
    public int GetLastOpenAnimationIndex()
    {
        var list = GetOpenVumarksList();
        return list.Count - 1;
    }

    /// <summary>
    /// Deletes only the contiguous keys that the list read found. It also removes the newest-index
    /// key and the whole game list.
    /// </summary>
    public void ClearOpenVumark()
    {
        var list = GetOpenVumarksList();
        for (int i = 0; i < list.Count; i++)
        {
            PlayerPrefs.DeleteKey(OPEN_ANIMATION_KEY + i);
        }
        PlayerPrefs.DeleteKey(NEW_OPEN_ANIMATION_KEY);
        ClearGameVumarks();
    }

    #region AddDataToGame
    public void AddGameVumark(int vumark)
    {
        if (!IsGameVumarkOpen(vumark))
        {
            int lastOpenIndex = GetLastGameVumarkIndex();
            PlayerPrefs.SetInt(OPEN_GAME_ANIMATION_KEY + (lastOpenIndex + 1), vumark);
        }
    }

    /// <summary>
    /// Checks slots 20 to 39 only, and it finishes the whole loop even after a match.
    /// </summary>
    public bool IsGameVumarkOpen(int vumark)
    {
        var result = false;
        for (int i = 20; i < 40; i++)
        {
            if (PlayerPrefs.HasKey(OPEN_GAME_ANIMATION_KEY + i) && PlayerPrefs.GetInt(OPEN_GAME_ANIMATION_KEY + i) == vumark)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the highest filled slot in 20 to 39, or 19 when none is filled, so the first add
    /// writes slot 20.
    /// </summary>
    public int GetLastGameVumarkIndex()
    {
        var result = 19;
        for (int i = 20; i < 40; i++)
        {
            if (PlayerPrefs.HasKey(OPEN_GAME_ANIMATION_KEY + i))
            {
                result = i;
            }
        }
        return result;
    }

    public void ClearGameVumarks()
    {
        for (int i = 20; i < 40; i++)
        {
            if (PlayerPrefs.HasKey(OPEN_GAME_ANIMATION_KEY + i))
            {
                PlayerPrefs.DeleteKey(OPEN_GAME_ANIMATION_KEY + i);
            }
        }
    }
    #endregion

    /// <summary>
    /// Keeps a single callback. A later call replaces the earlier one.
    /// </summary>
    public void OnUpdateData(UnityAction action)
    {
        onUpdate = action;
    }
}
