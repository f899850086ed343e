/*
 * Seven video placements numbered 0 to 6, with Rivive first and WorldBoss last.
 */
using UnityEngine;

public enum VideoPlace {
    Rivive,
    VideoInShop,
    XDoubleGold,
    Spin,
    BonusGold,
    ClanBoss,
    WorldBoss
}
