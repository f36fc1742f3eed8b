/*
 * Stores the coin balance under the PlayerPrefs key "TCoinsAmount". The -1 sentinel makes the
 * first read load the balance, and each change saves it.
 */
using UnityEngine;


public class ZalvolioCoinsModel
{
    private int coins = -1;

    public ZalvolioCoinsModel()
    {
        
    }

    public int Coins
    {
        get
        {
            if (coins < 0)
            {
                coins = PlayerPrefs.GetInt("TCoinsAmount", 0);
            }

            return coins;
        }
        private set
        {
            this.coins = value;
            PlayerPrefs.SetInt("TCoinsAmount", coins);
        }
    }

    public bool AddCoins(int amount)
    {
        // A change that would take the balance below zero is refused; for example, 3 coins and -5
        // returns false.
        if (Coins+amount >= 0)
        {
            Coins += amount;
            return true;
        }

        return false;
    }
}
