/*
 * Response that carries one user's score record plus that user's global and country rank strings.
 */
using BraroTo.Data;

namespace BraroTo.Message.Impl
{
	public class GetUserScoreResponse : BaseResponse
	{
		public UserScore user
		{
			get;
			set;
		}
        public string rankGlobal;
        public string rankCountry;

    }
}
