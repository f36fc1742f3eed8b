/*
 * Tracks a sun energy amount in PlayerPrefs and stores the time of its last update as a string. On
 * construction, time away drains 3 per hour from amounts above MAX_AMOUNT_FROM_TIME_ON_GAME, but
 * never below that level. While the game runs, each read of Amount adds 6 per minute, up to the
 * same level. Add applies gameplay changes within MIN_AMOUNT and MAX_AMOUNT, keeps a running total
 * of those changes and fires the registered callback.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

public class SunEnergyModel
{
    public const int MAX_AMOUNT = 100;
    public const int MIN_AMOUNT = 0;
    public const int MAX_AMOUNT_FROM_TIME_ON_GAME = 50;
    public const float ADD_ENERGY_PER_MINUTE = 6;
    public const int MIN_AMOUNT_FROM_TIME_OUT_GAME = 50;
    public const float REMOVE_ENERGY_PER_HOUR = 3;


    private UnityAction onUpdate;
    private int _amount = -1;
    private DateTime amountSaveDateTime = DateTime.MinValue;
    public SunEnergyModel()
    {
        TotalAmountGainedByZalvolio = PlayerPrefs.GetInt("TotalAmountGainedByZalvolio", 0);

        _amount = PlayerPrefs.GetInt("SunEnergy", 0);

        // For example, 80 saved 4 hours ago gives -12 and the else branch sets 68. Saved 20 hours
        // ago it gives -60, and this branch sets 50. An amount of 30 is kept as it is.
        int result = -(int) Math.Truncate((DateTime.Now.Subtract(AmountSaveDateTime).TotalHours*REMOVE_ENERGY_PER_HOUR));
        if (_amount + result <= MAX_AMOUNT_FROM_TIME_ON_GAME)
        {
            if (_amount > MAX_AMOUNT_FROM_TIME_ON_GAME)
            {
                Amount = MAX_AMOUNT_FROM_TIME_ON_GAME;
            }
            else
            {
                Amount = _amount;
            }

            AmountSaveDateTime = DateTime.Now;
        }
        else
        {
            Amount = _amount+result;
            AmountSaveDateTime = DateTime.Now;
        }
    }

    public int Amount
    {
        get
        {
            if (_amount < 0)
            {
                _amount = PlayerPrefs.GetInt("SunEnergy", 0);

            }

            // For example, 20 saved 2.1 minutes ago gives 12.6, which truncates to 12, so the
            // amount becomes 32.
            int result = (int) Math.Truncate((DateTime.Now.Subtract(AmountSaveDateTime).TotalMinutes*ADD_ENERGY_PER_MINUTE));

            if (_amount + result >= MAX_AMOUNT_FROM_TIME_ON_GAME)
            {
                if (_amount < MAX_AMOUNT_FROM_TIME_ON_GAME)
                {
                    Amount = MAX_AMOUNT_FROM_TIME_ON_GAME;
                }
                else
                {
                    Amount = _amount;
                }

                // An amount at or above the cap gains nothing from elapsed time, and the save time
                // restarts at now.
                AmountSaveDateTime = DateTime.Now;
            }
            else
            {
                Amount = _amount + result;
                // Moves the save time forward only by the minutes that were credited (2.0 for 12),
                // so the leftover 0.1 minute counts toward the next read.
                AmountSaveDateTime = amountSaveDateTime.AddMinutes(result/ADD_ENERGY_PER_MINUTE);
            }

            return _amount;
        }
        private set
        {
            this._amount = value;
            PlayerPrefs.SetInt("SunEnergy", _amount);
        }
    }


    public int TotalAmountGainedByZalvolio { get; private set; }
    /// <summary>
    /// Loaded lazily. A missing key means now, so the first run gains and loses nothing. It is
    /// written with ToString and read with DateTime.Parse, both in the invariant culture.
    /// </summary>
    private DateTime AmountSaveDateTime
    {
        get
        {
            if (amountSaveDateTime == DateTime.MinValue)
            {
                amountSaveDateTime = DateTime.Parse(PlayerPrefs.GetString("SunEnergySaveDateTime", DateTime.Now.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            }
            return amountSaveDateTime;
        }
        set
        {
            amountSaveDateTime = value;
            PlayerPrefs.SetString("SunEnergySaveDateTime", value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public bool Add(int amount)
    {
        // Reading Amount first applies the time gain; a change that would end below MIN_AMOUNT is
        // rejected and nothing changes.
        if (Amount + amount < MIN_AMOUNT)
        {
            return false;
        }

        Amount = Mathf.Clamp(Amount + amount, MIN_AMOUNT, MAX_AMOUNT);
        // The requested amount is added to the total, not the clamped change. So adding 10 at 95
        // raises the total by 10 while Amount stops at 100, and negative amounts lower the total.
        TotalAmountGainedByZalvolio += amount;
        PlayerPrefs.SetInt("TotalAmountGainedByZalvolio", TotalAmountGainedByZalvolio);

        if (onUpdate != null)
        {
            onUpdate();
        }
        return true;
    }

    public void OnUpdateData(UnityAction action)
    {
        this.onUpdate = action;
    }
}
