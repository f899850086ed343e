using System;

/// <summary>
/// Reads the endless leaderboard into GAMESTATE.ENDLESS, then calls back.
/// </summary>
public class ReadTopEndlessBehaviour : RequestBehaviour<ReadTopEndlessRequest, ReadTopEndlessResponse>
{
    Action callback;

    public void Request(Action callback)
    {
        this.callback = callback;
        PostRequest(new ReadTopEndlessRequest());
    }

    public override void Process(ReadTopEndlessResponse data)
    {
        if (data != null && data.status == 0 && data.top != null)
            GAMESTATE.ENDLESS = data.top;
        callback();
    }
}
