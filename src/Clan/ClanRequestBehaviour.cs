namespace Clan
{
    /// <summary>
    /// A call to the clan server: RequestBehaviour with the clan server's address.
    /// </summary>
    public class ClanRequestBehaviour<Req, Res> : RequestBehaviour<Req, Res> where Req : ClanBaseRequest where Res : ClanBaseResponse
    {
        protected override string Url
        {
            get { return "http://game-server.example/api1/clan/pack"; }
        }
    }
}
