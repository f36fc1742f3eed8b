/*
 * Serves advice entries loaded from the FILE_PATH JSON resource, and tracks daily appearances and
 * total catches in PlayerPrefs. LoadData reads the advices, the catch total and the stored day,
 * and resets the daily count once a day has passed. Update repeats that day check while the game
 * runs and also clears the viewed flags. Get picks an advice for the current time of day.
 * AdviceClicked counts a catch, notifies the registered callback and raises the daily count up to
 * MAX_APPEARANCES_PER_DAY.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

public class ZalvolioAdviceService
{
	public const string FILE_PATH = "zalvolio_advices";
	public const int MAX_APPEARANCES_PER_DAY = 5;
    public const float DURATION = 12f;
    public const int COINS_FOR_CATCH = 5;

    public int AppearancesCount { get; private set; }
    public int TotalZalvolioCaches { get; private set; }

    private List<ZalvolioAdviceModel> advices = new List<ZalvolioAdviceModel>();
    private DateTime date;
    private UnityAction onUpdate;

    public ZalvolioAdviceService()
    {
    	
    }

    public void LoadData()
    {
        advices.Clear();
        var txt = Resources.Load<TextAsset>(FILE_PATH);
        var json = JSONNode.Parse(txt.text);
        int id = 0;
        foreach (var item in json.AsArray)
        {
            string text = LocalizationManager.GetText(item["text"]);
            // Ids follow the file order starting from 0, and the type comes from the entry's
            // integer "type" value.
            advices.Add(new ZalvolioAdviceModel(id++, text, (ZalvolioAdviceType)item["type"].AsInt));
        }

        TotalZalvolioCaches = PlayerPrefs.GetInt("TotalZalvolioCaches", 0);
        // A missing key defaults to DateTime.MinValue, so a first run counts as a new day.
        date = DateTime.Parse(PlayerPrefs.GetString("ZalvolioAdviceService_date", DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        
        if(DateTime.Today.Subtract(date).TotalDays >= 1)
        {
            PlayerPrefs.SetString("ZalvolioAdviceService_date", DateTime.Today.ToString(CultureInfo.InvariantCulture));

            AppearancesCount = 0;
            PlayerPrefs.SetInt("ZalvolioAdviceService_appearancesCount", AppearancesCount);
        }
        else
        {
        	AppearancesCount = PlayerPrefs.GetInt("ZalvolioAdviceService_appearancesCount", 0);
        }
        
    }

    public ZalvolioAdviceModel Get()
    {
        ZalvolioAdviceType type = GetTimeSpanType();
        // The first choice is an unviewed advice of the current type or of type Any.
        var list = advices.FindAll(item => (item.Type == type || item.Type == ZalvolioAdviceType.Any) && !item.HasBeenViewed);

        if (list.Count == 0)
        {
            // Once all of those have been viewed, any advice of the current type or of AnyTime
            // qualifies, whether viewed or not.
            list = advices.FindAll(item => (item.Type == type || item.Type == ZalvolioAdviceType.AnyTime));
        }

        var advice = list[UnityEngine.Random.Range(0, list.Count)];

        advice.HasBeenViewed = true;

        // Each counted appearance shortens the duration by one, so 3 appearances give 12 - 3 = 9.
        // The cap of 5 keeps the duration at 7 or more.
        advice.Duration = DURATION - AppearancesCount;

        return advice;
    }

	public void Update()
	{
        if (DateTime.Today.Subtract(date).TotalDays >= 1)
        {
            date = DateTime.Today;
            PlayerPrefs.SetString("ZalvolioAdviceService_date", DateTime.Today.ToString(CultureInfo.InvariantCulture));

            AppearancesCount = 0;
            PlayerPrefs.SetInt("ZalvolioAdviceService_appearancesCount", AppearancesCount);
            foreach(var advice in advices)
            {
                advice.HasBeenViewed = false;
            }
        }
	}

    private ZalvolioAdviceType GetTimeSpanType()
    {
        var time = DateTime.Now.TimeOfDay;

        // Hours 7 to 11 are morning, 12 to 17 are afternoon and 18 to 22 are evening; hour 23 and
        // hours 0 to 6 fall through to AnyTime.
        if (time.Hours < 12 && time.Hours > 6)
        {
            return ZalvolioAdviceType.Morning;
        }
        if (time.Hours < 18 && time.Hours > 11)
        {
            return ZalvolioAdviceType.Afternoon;
        }
        if (time.Hours < 23 && time.Hours > 17)
        {
            return ZalvolioAdviceType.Evening;
        }

        return ZalvolioAdviceType.AnyTime;
    }

    public void AdviceClicked()
    {
        ++TotalZalvolioCaches;
        PlayerPrefs.SetInt("TotalZalvolioCaches", TotalZalvolioCaches);

        if(onUpdate != null)
        {
            onUpdate();
        }

        // The catch has already been counted above; only the daily count stops at the maximum.
        if (AppearancesCount == MAX_APPEARANCES_PER_DAY)
        {
            return;
        }
        PlayerPrefs.SetInt("ZalvolioAdviceService_appearancesCount", ++AppearancesCount);
    }

    public void OnUpdateData(UnityAction action)
    {
        this.onUpdate = action;
    }
}
