/*
 * Requests survival info for a player id; the reply carries two long counts and two flags. Send
 * saves the callbacks before posting, so a second Send on the same component replaces the handlers
 * of the first. Transport errors pass their text through unchanged, while a null reply or a
 * nonzero status reports "Error".
 */
using System;
using BraroTo.Message;

public class ReadPvPSurvivalInfoResponse : BaseResponse
{
    public ReadPvPSurvivalInfoResponse()
    {
    }

    public long tillEndMs { get; set; }

    public long tillNextMs { get; set; }

    public bool ontime { get; set; }

    public bool enable {get;set;}
}

public class ReadPvPSurvivalInfoBehaviour : RequestBehaviour<ReadPvPSurvivalInfoRequest, ReadPvPSurvivalInfoResponse>
{
	private System.Action<ReadPvPSurvivalInfoResponse> callback;
	private System.Action<string> callbackErr;

	public void Send(string id, System.Action<ReadPvPSurvivalInfoResponse> callback, System.Action<string> callbackErr)
	{
		this.callback = callback;
		this.callbackErr = callbackErr;

		ReadPvPSurvivalInfoRequest request = new ReadPvPSurvivalInfoRequest();
		request.id = id;
		PostRequest(request);
	}

	public override void OnError(string error)
	{
		base.OnError(error);
		if (callbackErr != null)
		{
			callbackErr(error);
		}
	}

	public override void Process(ReadPvPSurvivalInfoResponse data)
	{
		if (data == null || data.status != 0)
		{
			if (callbackErr != null)
			{
				callbackErr("Error");
			}
		}
		else
		{
			if (callback != null)
			{
				callback(data);
			}
		}
	}
}
