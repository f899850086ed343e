/*
 * Eight card kinds numbered 0 to 7, with SuperTime first and LuckyShip last.
 */
using UnityEngine;

public enum TypeCard
{
    SuperTime,
    Damage,
    PowerUp,
    AlienSlowDown,
    AlienBulletSpeed,
    ShieldTime,
    BomdDamage,
    LuckyShip
}
