using BraroTo.Message;

/// <summary>
/// valid tells whether the device may play PvP; msg is the server's text for a refusal.
/// </summary>
public class ValidatePvPPrivilegeResponse : BaseResponse
{
    public bool valid { get; set; }
    public string msg { get; set; }
}
