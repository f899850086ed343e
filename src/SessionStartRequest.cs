/*
 * Payload for the session-start event: id, OS, country, campaign and a delay in milliseconds, each
 * marked for MessagePack. The base is given type SESSION_START.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class SessionStartRequest : ARBaseRequest
{
    [MessagePackSerialized]
    public string id { get; set; }
    [MessagePackSerialized]
    public string os { get; set; }
    [MessagePackSerialized]
    public string country { get; set; }
    [MessagePackSerialized]
    public string campaign { get; set; }
    [MessagePackSerialized]
    public long delayMs { get; set; }

    public SessionStartRequest() : base(ARRequestType.SESSION_START)
    {
    }
}
