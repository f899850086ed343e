namespace BraroTo.Data
{
    /// <summary>
    /// A user's profile score as the server keeps it; no caller reads its content yet.
    /// </summary>
    public class UserScore
    {
    }
}
