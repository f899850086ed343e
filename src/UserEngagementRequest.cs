/*
 * Payload for the user-engagement event: id, OS, country, campaign, an engagement id and a delay
 * in milliseconds, each marked for MessagePack. The base is given type USER_ENGAGEMENT.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class UserEngagementRequest : ARBaseRequest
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
    public int engageId { get; set; }
    [MessagePackSerialized]
    public long delayMs { get; set; }

    public UserEngagementRequest() : base(ARRequestType.USER_ENGAGEMENT)
    {
    }
}
