/*
 * Reports the billing platform, which is fixed to PaymentWall, and adds a GameObject extension
 * that destroys its component of type T through NGUITools if one exists.
 */
using UnityEngine;
using Unibill.Impl;

public static class ApplicationUtils
{
    public static BillingPlatform CurrentPlatform
    {
        get { return BillingPlatform.PaymentWall; }
    }

    public static void RemoveComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component != null)
        {
            NGUITools.Destroy(component);
        }
    }
   
}
