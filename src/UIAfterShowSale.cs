/*
 * Five click sources with explicit values 1 to 5; the default 0 has no name.
 */
using UnityEngine;

public enum UIAfterShowSale
{
    CLICK_REPLAY_WIN = 1,
    CLICK_REPLAY_LOSE = 2,
    CLICK_NEXT_LEVEL = 3,
    CLICK_HOME = 4,
    CLICK_HOME_BOSSWORLD = 5
}
