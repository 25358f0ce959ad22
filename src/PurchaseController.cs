/*
 * Spends a price only when both stored balances cover it, and returns whether it did.
 */
using UnityEngine;

public class PurchaseController
{
    public static bool Purch(Price price)
    {
        bool purshed = false;

        // Example: a soft cost of 10 against a balance of 8 returns false and nothing is deducted.
        if ((price.softCurrency > Persistent.SoftCurrency) || (price.hardCurrency > Persistent.HardCurrency))
            return purshed;

        Persistent.SoftCurrency -= price.softCurrency;
        Persistent.HardCurrency -= price.hardCurrency;

        purshed = true;
        return purshed;
    }
}
