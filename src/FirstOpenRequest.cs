/*
 * Payload for the first-open event: id, OS, country, campaign and a delay in milliseconds, each
 * marked for MessagePack. The base is given type FIRST_OPEN.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class FirstOpenRequest : ARBaseRequest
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

    public FirstOpenRequest() : base(ARRequestType.FIRST_OPEN)
    {
    }
}
