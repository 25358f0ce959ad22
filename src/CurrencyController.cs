/*
 * Keeps a label showing the soft currency, subscribing to its change event on Start and
 * unsubscribing on destroy.
 */
using UnityEngine;

public class CurrencyController : MonoBehaviour 
{
    public UILabel currency;

	void Start () 
    {
        Persistent.OnChangeSoft += HandlerChangeSoft;
        // Fills the label at once rather than waiting for a change.
        HandlerChangeSoft(Persistent.SoftCurrency);
	}

    void OnDestroy()
    {
        Persistent.OnChangeSoft -= HandlerChangeSoft;
    }

    void HandlerChangeSoft(int money)
    {
        if (currency == null)
            return;

        currency.text = money.ToString();
    }
}
