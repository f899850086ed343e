using System;

/// <summary>
/// Checks a device's PvP privilege. The callback gets the answer and the server's message; a failed
/// call counts as a refusal.
/// </summary>
public class ValidatePvPPrivilegeBehaviour : RequestBehaviour<ValidatePvPPrivilegeRequest, ValidatePvPPrivilegeResponse>
{
    private Action<bool, string> callback;

    public void Request(string deviceId, Action<bool, string> callback)
    {
        this.callback = callback;

        ValidatePvPPrivilegeRequest req = new ValidatePvPPrivilegeRequest();
        req.deviceId = deviceId;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        callback(false, error);
    }

    public override void Process(ValidatePvPPrivilegeResponse data)
    {
        if (data == null || data.status != 0)
        {
            callback(false, "Error");
        }
        else
        {
            callback(data.valid, data.msg);
        }
    }
}
