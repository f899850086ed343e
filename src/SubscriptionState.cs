/*
 * Nothing at 0 is the default value, and three subscription tiers follow as 1 to 3.
 */
using UnityEngine;

public enum SubscriptionState
{
    Nothing,
    GoldenSubscription,
    CrystalSubcription,
    LegendarySubscription
}
