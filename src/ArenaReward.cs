/// <summary>
/// An arena reward: quality is the amount of the bonus type paid.
/// </summary>
public class ArenaReward
{
    public BonusType bonusType;
    public int quality;

    public ArenaReward(BonusType bonusType, int quality)
    {
        this.bonusType = bonusType;
        this.quality = quality;
    }
}
