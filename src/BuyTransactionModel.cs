/*
 * Carries a price with success and failure callbacks. The caller decides the outcome and calls
 * Success or Fail, and a null callback is simply skipped.
 */
using UnityEngine;
using UnityEngine.Events;

public class BuyTransactionModel
{
    private UnityEngine.Events.UnityAction onSuccess, onFail;
    public int Price { get; private set; }
    public BuyTransactionModel(int price, UnityAction onSuccess, UnityAction onFail = null)
    {
        Price = price;
        this.onFail = onFail;
        this.onSuccess = onSuccess;
    }

    public void Success()
    {
        if (onSuccess != null)
            onSuccess();
    }

    public void Fail()
    {
        if (onFail != null)
            onFail();
    }
}
