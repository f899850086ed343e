/*
 * Two currencies: Gold at 0 as the default and Crystal at 1.
 */
using UnityEngine;

public enum TypeMoney
{
    Gold,
    Crystal
}
