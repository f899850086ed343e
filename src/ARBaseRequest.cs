using GameDevWare.Serialization;

/// <summary>
/// Base for analytics requests; every request carries its ARRequestType.
/// </summary>
public class ARBaseRequest
{
    public ARBaseRequest(ARRequestType type)
    {
        this.type = type;
    }

    [MessagePackSerialized]
    public ARRequestType type { get; set; }
}
