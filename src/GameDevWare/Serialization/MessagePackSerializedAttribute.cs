using System;

namespace GameDevWare.Serialization
{
    /// <summary>
    /// Marks a member that goes into the MessagePack body of a request.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MessagePackSerializedAttribute : Attribute
    {
    }
}
