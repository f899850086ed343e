/*
 * Six item kinds numbered implicitly 0 to 5, with ItemBullet first and ItemSpaceShip last.
 */
using UnityEngine;

public enum RecommentItem
{
    ItemBullet,
    ItemSuper,
    ItemHeath,
    ItemBomb,
    ItemShield,
    ItemSpaceShip
}
