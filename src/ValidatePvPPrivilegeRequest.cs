using BraroTo.Message;

/// <summary>
/// Asks whether this device may play PvP.
/// </summary>
public class ValidatePvPPrivilegeRequest : BaseRequest
{
    public ValidatePvPPrivilegeRequest() : base(AbiRequestType.VALIDATE_PVP_PRIVILEGE)
    {
    }

    public string deviceId { get; set; }
}
