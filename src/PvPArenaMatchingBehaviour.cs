using System;
using TordeFen;

/// <summary>
/// Asks the server for the arena rooms a run matches; the callback gets the rooms' index. A failed
/// call hides the loading screen and shows the error.
/// </summary>
public class PvPArenaMatchingBehaviour : RequestBehaviour<PvPArenaMatchingRequest, PvPArenaMatchingResponse>
{
    private Action<int> callback;

    public void Request(string playerId, int win, int heart, int cp, Action<int> callback)
    {
        this.callback = callback;

        PvPArenaMatchingRequest req = new PvPArenaMatchingRequest();
        req.id = playerId;
        req.win = win;
        req.heart = heart;
        req.cp = cp;
        PostRequest(req);
    }

    public override void OnError(string error)
    {
        base.OnError(error);
        Singleton<WaitScene>.Instance.HideLoading();
        SingletonPopup<DialogConfirm>.Instance.Show(error);
    }

    public override void Process(PvPArenaMatchingResponse data)
    {
        if (data == null || data.status != 0)
            OnError("Error");
        else
            callback(data.index);
    }
}
