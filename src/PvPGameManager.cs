/// <summary>
/// The PvP battle; playerData is the local player's state shared with the other players, and the
/// difficulty handler says from which wave the enemies' attacks are let loose.
/// </summary>
public class PvPGameManager : GameManager
{
    public static PvPPlayerData playerData = new PvPPlayerData();
    public PvPDifficultyHandler pvpDifficultyHandler = new PvPDifficultyHandler();
}
