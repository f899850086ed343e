/// <summary>
/// The tournament being played; RequireGoldOrCrystal is its price, which a revive costs too.
/// </summary>
public class TournamentHandler
{
    public static readonly TournamentHandler Instance = new TournamentHandler();

    public int RequireGoldOrCrystal;
}
