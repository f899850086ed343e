/*
 * Request stores both callbacks, then posts the request; the answer comes back through Process or
 * OnError. Only a non-null reply with status 0 reaches callback. This class passes only false to
 * callbackError.
 */
using System;

namespace Clan
{
    /// <summary>
    /// Reads a clan's full record; an error or a failed status reaches the error callback.
    /// </summary>
    public class ReadFullClanInfoBehaviour : ClanRequestBehaviour<ReadFullClanInfoRequest, ReadFullClanInfoResponse>
    {
        private Action<ReadFullClanInfoResponse> callback;
        private Action<bool> callbackError;

        /// <summary>
        /// A second Request made before the first is answered replaces both callbacks, so the first
        /// reply reaches the newer ones.
        /// </summary>
        public void Request(string userId, int clanId, Action<ReadFullClanInfoResponse> callback, Action<bool> callbackError)
        {
            this.callback = callback;
            this.callbackError = callbackError;
            ReadFullClanInfoRequest req = new ReadFullClanInfoRequest();
            req.userId = userId;
            req.clanId = clanId;
            PostRequest(req);
        }

        public override void OnError(string error)
        {
            base.OnError(error);
            callbackError(false);
        }

        public override void Process(ReadFullClanInfoResponse data)
        {
            if (data == null || data.status != 0)
            {
                callbackError(false);
            }
            else
            {
                callback(data);
            }
        }
    }
}
