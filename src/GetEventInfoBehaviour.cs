/// <summary>
/// Reads the current event into GAMESTATE.nameEvent, TimeEvent.status and TimeEvent.seconds.
/// </summary>
public class GetEventInfoBehaviour : RequestBehaviour<GetEventInfoRequest, GetEventInfoResponse>
{
    public override void Process(GetEventInfoResponse data)
    {
        if (data != null && data.status == 0)
        {
            GAMESTATE.nameEvent = data.nameEvent;
            TimeEvent.status = data.phase;
            TimeEvent.seconds = data.seconds;
        }
    }
}
