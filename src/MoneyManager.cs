/*
 * A singleton wrapper around the Unibill purchase flow. Start subscribes to the billing events and
 * initialises the biller, and OnDestroy unsubscribes. Purchase stores a callback, shows the wait
 * overlay and starts the purchase. On completion the overlay closes and the callback gets true. On
 * cancellation the overlay just closes. On failure it closes and an error dialog appears.
 */
using UnityEngine;

public class MoneyManager : MonoBehaviour
{
	public delegate void OnFinishedAction(bool success);

	public static MoneyManager Instance { get; private set; }

	public MoneyWaiter moneyWaiter;

	private OnFinishedAction finishedAction;

	public bool Initialized { get; private set; }

	public void Awake()
	{
		Instance = this;
	}

	public void Purchase(string inAppID, OnFinishedAction finishedAction)
	{
		// Only one callback is held, so a later Purchase replaces an earlier one; it is not
		// cleared after use.
		this.finishedAction = finishedAction;
		moneyWaiter.ShowLoading();
		Unibiller.initiatePurchase(inAppID);
	}

	private void Start()
	{
		Unibiller.onBillerReady += onInitialised;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.onPurchaseCancelled += OnCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseComplete += OnPurchased;

		Unibiller.Initialise();
	}

	void OnDestroy()
	{
		Unibiller.onBillerReady -= onInitialised;
		Unibiller.onTransactionsRestored -= OnTransactionsRestored;
		Unibiller.onPurchaseCancelled -= OnCancelled;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseComplete -= OnPurchased;
	}

	private void onInitialised(UnibillState result)
	{
		// True only when the biller reports SUCCESS.
		Initialized = result == UnibillState.SUCCESS;
	}

	private void OnTransactionsRestored(bool success)
	{

	}

	private void OnPurchased(PurchasableItem item)
	{
		FlurryManager.BuyItemPassed(item.Id);

		moneyWaiter.CloseLoading();
		if (finishedAction != null)
		{
			finishedAction(true);
		}
	}

	private void OnCancelled(PurchasableItem item)
	{
		moneyWaiter.CloseLoading();
	}

	private void onFailed(PurchasableItem item)
	{
		moneyWaiter.CloseLoading();
		moneyWaiter.ShowDialog();
	}


}
