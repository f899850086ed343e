/*
 * Request message for the tutorial, typed GET_TUTORIAL through its base constructor.
 */
namespace BraroTo.Message.Impl.Ext
{
	public class GetTutorialRequest : BaseRequest
	{
		public GetTutorialRequest() : base(AbiRequestType.GET_TUTORIAL)
		{
		}
	}
}
