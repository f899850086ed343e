/// <summary>
/// The kind of battle being played.
/// </summary>
public enum GamePlayMode
{
    Campaign,
    Endless,
    BossCampaign,
    Event,
    PVP,
    Tournament
}
