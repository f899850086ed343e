/// <summary>
/// Base for analytics replies. USER_NOT_FOUND answers a call for an id that never sent FIRST_OPEN.
/// </summary>
public class ARBaseResponse
{
    public enum Status
    {
        OK,
        USER_NOT_FOUND
    }

    public Status status { get; set; }
}
