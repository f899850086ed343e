/*
 * Payload for the user-retention event: id, OS, country, campaign and a delay in milliseconds,
 * each marked for MessagePack. The base is given type USER_RETENTION.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class UserRetentionRequest : ARBaseRequest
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

    public UserRetentionRequest() : base(ARRequestType.USER_RETENTION)
    {
    }
}
