/// <summary>
/// Phase of the clan boss as the home screen sees it from server time.
/// </summary>
public enum ClanBossState
{
    Other,
    OnGoing,
    Waiting
}
