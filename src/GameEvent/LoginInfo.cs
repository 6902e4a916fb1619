namespace GameEvent
{
    /// <summary>
    /// Account returned by a channel SDK's login, sent on to the account server.
    /// </summary>
    public class LoginInfo
    {
        public string uin;
        public string sessionId;
        public string nickName;

        /// <summary>
        /// The SDK also handed over a server list (ParamServer, entries separated by '$').
        /// </summary>
        public bool IsParam;
        public string ParamServer;
    }
}
