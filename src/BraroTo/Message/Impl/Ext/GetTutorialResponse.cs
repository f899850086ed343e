/*
 * Response to the tutorial request, carrying its payload as a json string.
 */
namespace BraroTo.Message.Impl.Ext
{
	public class GetTutorialResponse : BaseResponse
	{
		public GetTutorialResponse()
		{
		}

		public string json
		{
			get;
			set;
		}
	}
}
