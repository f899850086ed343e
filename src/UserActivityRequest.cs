/*
 * Payload for a user-activity event. It carries the usual id, OS, country, campaign and delay
 * fields, plus network, a custom integer, an ActivityType, an amount and a currency, each marked
 * for MessagePack. The base is given type USER_ACTIVITY.
 */
using UnityEngine;
using GameDevWare.Serialization;

public class UserActivityRequest : ARBaseRequest
{
    [MessagePackSerialized]
    public string id { get; set; }
    [MessagePackSerialized]
    public string os { get; set; }
    [MessagePackSerialized]
    public string country { get; set; }
    [MessagePackSerialized]
    public string campaign { get; set; }
    /// <summary>
    /// Unlike the other request payloads, this one also carries network, custom, actType, amount
    /// and currency.
    /// </summary>
    [MessagePackSerialized]
    public string network { get; set; }

    [MessagePackSerialized]
    public int custom { get; set; }
    [MessagePackSerialized]
    public long delayMs { get; set; }
    [MessagePackSerialized]
    public ActivityType actType { get; set; }
    [MessagePackSerialized]
    public float amount { get; set; }
    [MessagePackSerialized]
    public string currency { get; set; }

    public UserActivityRequest() : base(ARRequestType.USER_ACTIVITY)
    {
    }
}
