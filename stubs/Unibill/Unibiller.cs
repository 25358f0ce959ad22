// Stand-in for Unibill, the billing library: not rebuilt, no store is reached. It answers unpaid: every
// purchase ends in onPurchaseFailed. Only a test's own call to CompletePurchase makes one complete, and its
// store lists no item unless a test adds one to Items.
using System;
using System.Collections.Generic;

namespace Unibill.Impl
{
    public enum BillingPlatform
    {
        PaymentWall
    }
}

public enum UnibillState
{
    SUCCESS,
    CRITICAL_ERROR
}

public class PurchasableItem
{
    public string Id { get; set; }

    public string localizedPriceString { get; set; }
}

public static class Unibiller
{
    public static readonly Dictionary<string, PurchasableItem> Items = new Dictionary<string, PurchasableItem>();

    public static event Action<UnibillState> onBillerReady;
    public static event Action<bool> onTransactionsRestored;
    public static event Action<PurchasableItem> onPurchaseCancelled;
    public static event Action<PurchasableItem> onPurchaseFailed;
    public static event Action<PurchasableItem> onPurchaseComplete;

    public static void Initialise()
    {
        if (onBillerReady != null)
            onBillerReady(UnibillState.SUCCESS);
    }

    public static PurchasableItem GetPurchasableItemById(string id)
    {
        PurchasableItem item;
        return Items.TryGetValue(id, out item) ? item : null;
    }

    public static void initiatePurchase(string id)
    {
        if (onPurchaseFailed != null)
            onPurchaseFailed(GetPurchasableItemById(id) ?? new PurchasableItem { Id = id });
    }

    /// <summary>
    /// For tests only: answers a purchase as paid.
    /// </summary>
    public static void CompletePurchase(string id)
    {
        if (onPurchaseComplete != null)
            onPurchaseComplete(GetPurchasableItemById(id) ?? new PurchasableItem { Id = id });
    }
}
