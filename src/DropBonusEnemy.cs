/// <summary>
/// What an enemy drops when it dies: normal rolls its drop chance, bullet always drops power and
/// super always drops super power.
/// </summary>
public enum DropBonusEnemy
{
    normal,
    bullet,
    super
}
