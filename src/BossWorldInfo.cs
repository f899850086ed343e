/// <summary>
/// The world boss being fought, as the server reads it: bossType 1 counts damage on its boss
/// controller, other types count it hit by hit.
/// </summary>
public class BossWorldInfo : BraroTo.Message.BaseResponse
{
    public string id;
    public int bossType;
    public long currHp;
    public long startHp;
}
