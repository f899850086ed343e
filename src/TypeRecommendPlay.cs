/*
 * Five recommended play modes numbered 0 to 4, with Multi as the default.
 */
using UnityEngine;

public enum TypeRecommendPlay
{
    Multi,
    Tournament,
    BossWorld,
    Event,
    Clan
}
