/*
 * Serializable entry describing one in-app product: display title, store identifier, product kind,
 * price and coins granted.
 */
using System;

[Serializable]
public struct InAppItem
{
    public string IAP_Title;
    public IAP_Type Type;
    public string IAP_ID;
    public float IAP_Price;
    public int Rewarded_Coins;

    public enum IAP_Type
    {
        Consumable = 0,
        Non_Consumable = 1,
        Subscription = 2
    }
}
