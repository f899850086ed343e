namespace BraroTo.Message.Impl
{
	/// <summary>
	/// Asks for one user's profile.
	/// </summary>
	public class GetUserScoreRequest : BaseRequest
	{
		public GetUserScoreRequest() : base(AbiRequestType.GET_USER_SCORE)
		{
		}

		public string id { get; set; }
	}
}
