namespace BraroTo.Message
{
    /// <summary>
    /// Base for game-server replies; status 0 is success.
    /// </summary>
    public class BaseResponse
    {
        public int status { get; set; }
    }
}
