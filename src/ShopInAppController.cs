/*
 * Shop items and their purchase flow. Each InAppItem shows its reward and the store's localized
 * price. ShopInAppController listens for clicks on the item objects and passes the clicked item's
 * inAppID to MoneyManager. On success it adds that item's hard and soft reward to Persistent.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppItem : MonoBehaviour
{
    public Price reward;

    public string inAppID;

    [SerializeField]
    private UILabel labelCurrencyReal;

    [SerializeField]
    private UILabel labelReward;

    void Start()
    {
        // Only a missing price label stops setup; the reward label is written before the store
        // lookup, so it is filled even when the store does not know the item.
        if (labelCurrencyReal == null)
            return;

        labelReward.text = reward.softCurrency.ToString();

        var item = Unibiller.GetPurchasableItemById(inAppID);
        if (item == null)
            return;

        labelCurrencyReal.text = item.localizedPriceString;
    }
}

public class ShopInAppController : MonoBehaviour
{

    [SerializeField]
    private List<GameObject> items;

    private InAppItem selectedInApp;

    void Start()
    {
        foreach (var item in items)
        {
            if (item == null)
                continue;

            UIEventListener.Get(item).onClick += HandlerClickItem;
        }


    }

    void OnDestroy()
    {
        foreach (var item in items)
        {
            if (item == null)
                continue;

            UIEventListener.Get(item).onClick -= HandlerClickItem;
        }
    }

    void HandlerClickItem(GameObject item)
    {
        selectedInApp = item.GetComponent<InAppItem>();

        if (selectedInApp != null)
        {
            MoneyManager.Instance.Purchase(selectedInApp.inAppID, OnFinished);
        }
    }

    void OnFinished(bool success)
    {
        if (!success)
            return;

        Persistent.HardCurrency += selectedInApp.reward.hardCurrency;
        Persistent.SoftCurrency += selectedInApp.reward.softCurrency;
    }
}
