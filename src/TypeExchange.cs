/*
 * Two exchange targets: GOLD at 0 as the default and ITEM at 1.
 */
using UnityEngine;

public enum TypeExchange
{
    GOLD,
    ITEM
}
