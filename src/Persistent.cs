/*
 * Stores the soft and hard currency balances in PlayerPrefs and reads zero when a key is unset.
 * Writes are clamped at zero before saving, then the matching change event is raised with the
 * stored value.
 */
using System;
using UnityEngine;

public class Persistent
{
    public static Action<int> OnChangeSoft;
    public static Action<int> OnChangeHard;
    public static int SoftCurrency
	{
		get
		{
            return PlayerPrefs.GetInt(Constants.Persistent.SOFT_CURRENCY, 0);
		}

        set
        {
            // Example: setting -20 saves 0 and passes 0 to OnChangeSoft.
            value = Mathf.Max(0, value);
            PlayerPrefs.SetInt(Constants.Persistent.SOFT_CURRENCY, value);
            if(OnChangeSoft != null) OnChangeSoft(value);
        }
	}

	public static int HardCurrency
	{
        get
        {
            return PlayerPrefs.GetInt(Constants.Persistent.HARD_CURRENCY, 0);
		}
        set
        {
            value = Mathf.Max(0, value);
            PlayerPrefs.SetInt(Constants.Persistent.HARD_CURRENCY, value);
            if (OnChangeHard != null) OnChangeHard(value);
        }
	}
}
