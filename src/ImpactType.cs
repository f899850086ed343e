/// <summary>
/// The kinds of impact effects, counted apart: bullet hits and death explosions.
/// </summary>
public enum ImpactType
{
    BulletImpact,
    DeadExplosion
}
