/// <summary>
/// The date the game trusts for daily resets: the device clock until a time server answers.
/// </summary>
public class AsynDateTime : TSingleton<AsynDateTime>
{
    /// <summary>
    /// Asks the time server; none is reachable in this build, so the device clock stays in use.
    /// </summary>
    public void AsynInternetTime()
    {
    }
}
