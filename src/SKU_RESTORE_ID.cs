/*
 * Explicit, non-sequential ids that mostly pair a product with a sale variant; SKU_X2GOLD is 0, so
 * a default-initialized value equals it.
 */
using UnityEngine;

public enum SKU_RESTORE_ID
{
    SKU_SPACESHIP4 = 30,
    SKU_SPACESHIP4_SALE = 37,
    
    SKU_SPACESHIP5 = 3,
    SKU_SPACESHIP5_SALE = 42,
    
    SKU_SPACESHIP6 = 40,
    SKU_SPACESHIP6_SALE = 51,
    
    SKU_SPACESHIP7 = 21,
    SKU_SPACESHIP7_SALE = 5,
    
    SKU_SPACESHIP8 = 6,
    SKU_SPACESHIP8_SALE = 11,

    SKU_SPACESHIP9 = 63,
    SKU_SPACESHIP9_SALE = 64,

    SKU_REMOVEADS = 7,
    
    SKU_X2GOLD = 0,
    SKU_X2GOLD_SALE = 9,
    
    SKU_BATTLECRUISERS_PACK = 67,
    SKU_BATTLECRUISERS_PACK_SALE = 68,
}
