/*
 * A serializable pair of soft and hard currency amounts, both zero by default.
 */
using UnityEngine;

[System.Serializable]
public class Price
{
	public Price()
	{
		softCurrency = 0;
		hardCurrency = 0;
	}

	public Price(int soft, int hard)
	{
		softCurrency = soft;
		hardCurrency = hard;
	}

	public int softCurrency;
	public int hardCurrency;
}
