// Stand-in for the game's servers: the update server (register, info, update/<platform>), the account server and static files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// Answers the HTTP verbs of MSysUpdate and MUserService/MUI*Panel from <see cref="ServerState"/>.
    /// Every reply is JSON with HTTP 200 (the client throws on other statuses); account errors carry
    /// retCode != 0 and retMsg, which MHttpInfo.DealResponse shows as a float tip.
    /// </summary>
    public sealed class HttpVerbs
    {
        private static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private readonly ServerState state;
        private readonly Func<int> httpPort;
        private readonly Func<int> socketPort;
        private readonly string wwwRoot;
        private readonly Action<string> log;

        public HttpVerbs(ServerState state, Func<int> httpPort, Func<int> socketPort, string wwwRoot, Action<string> log)
        {
            this.state = state;
            this.httpPort = httpPort;
            this.socketPort = socketPort;
            this.wwwRoot = Path.GetFullPath(wwwRoot);
            this.log = log;
        }

        public HttpResponseData Handle(HttpRequestData req)
        {
            string verb = req.Path.Trim('/');
            string bodyText = req.Body.Length > 0 ? req.BodyText : (req.Query ?? string.Empty);
            Dictionary<string, string> msg = MsgJson.Parse(bodyText);
            JsonObject reply;
            lock (state.Sync)
            {
                reply = Route(verb, msg);
            }
            if (reply == null)
            {
                if (req.Method == "GET" || req.Method == "HEAD") return StaticFile(req.Path);
                return HttpResponseData.NotFound(req.Path);
            }
            log("http " + verb + " -> " + reply.ToJsonString(JsonOut));
            return HttpResponseData.Json(reply.ToJsonString(JsonOut));
        }

        private JsonObject Route(string verb, Dictionary<string, string> msg)
        {
            switch (verb)
            {
                case "register": return Register(msg);
                case "info": return Info(msg);
                case "doLogin": return DoLogin(msg);
                case "doQuickReg": return DoQuickReg(msg);
                case "doReg": return DoReg(msg);
                case "doGetName": return DoGetName(msg);
                case "doCreatPlayer": return DoCreatPlayer(msg);
                case "getPassword": return GetPassword(msg);
                case "func": return Func(msg);
            }
            if (verb.StartsWith("update/", StringComparison.Ordinal)) return UpdateCheck(verb.Substring(7), msg);
            return null;
        }

        private static JsonObject Ok(string retMsg = "ok")
        {
            return new JsonObject { ["retCode"] = 0, ["retMsg"] = retMsg };
        }

        private static JsonObject Fail(int code, string retMsg)
        {
            return new JsonObject { ["retCode"] = code, ["retMsg"] = retMsg };
        }

        private string HttpBase
        {
            get { return "http://" + StandInServer.Host + ":" + httpPort(); }
        }

        #region update server

        private JsonObject Register(Dictionary<string, string> msg)
        {
            string imei = msg.Get("imei");
            string id = state.Registrations.Where(kv => kv.Value == imei && imei.Length > 0).Select(kv => kv.Key).FirstOrDefault();
            if (id == null)
            {
                id = (100000 + state.Registrations.Count + 1).ToString();
                state.Registrations[id] = imei;
            }
            JsonObject r = Ok();
            r["result"] = 0;
            r["registerId"] = id;
            r["message"] = "registered";
            return r;
        }

        private JsonObject Info(Dictionary<string, string> msg)
        {
            JsonObject r = Ok();
            string id = msg.Get("registerId");
            if (!state.Registrations.ContainsKey(id))
            {
                r["result"] = -1;
                r["message"] = "unknown registerId '" + id + "': register first";
                return r;
            }
            r["result"] = 0;
            r["loginURL"] = new JsonArray(HttpBase);
            r["resourceURL"] = new JsonArray(HttpBase);
            r["socketAddress"] = new JsonArray(StandInServer.Host + ":" + socketPort());
            r["androidResourcePackageDownloadURLs"] = new JsonArray();
            r["showAD"] = false;
            r["hasPush"] = false;
            r["pushMessages"] = new JsonArray();
            return r;
        }

        private JsonObject UpdateCheck(string platform, Dictionary<string, string> msg)
        {
            JsonObject r = Ok();
            if (platform != "android" && platform != "ios")
            {
                r["result"] = "1";
                r["message"] = "unknown platform '" + platform + "'";
                return r;
            }
            r["result"] = "0";
            r["appUpdate"] = false;
            r["appUpdateInfo"] = string.Empty;
            r["downloadURL"] = string.Empty;
            r["resUpdate"] = false;
            r["resDownloadURL"] = string.Empty;
            r["size"] = 0;
            r["version"] = msg.Get("version");
            r["resourceVersion"] = msg.Get("resourceVersion");
            return r;
        }

        #endregion

        #region account server

        private JsonObject DoLogin(Dictionary<string, string> msg)
        {
            string user = msg.Get("userName");
            Account account = state.FindAccount(user);
            if (account == null) return Fail(2, "Account '" + user + "' does not exist");
            if (account.Password != msg.Get("password")) return Fail(3, "Wrong password");
            JsonObject r = Ok("Login ok");
            JsonArray servers = new JsonArray();
            JsonArray players = new JsonArray();
            foreach (ServerEntry s in state.Servers)
            {
                PlayerState role = state.RoleOn(account.Name, s.Id);
                JsonObject entry = new JsonObject { ["id"] = s.Id, ["name"] = s.Name, ["status"] = s.Status };
                if (role != null)
                {
                    entry["playerName"] = role.Name;
                    entry["playerId"] = role.PlayerId;
                    players.Add(new JsonObject { ["id"] = s.Id, ["name"] = s.Name, ["status"] = s.Status, ["playerName"] = role.Name, ["playerId"] = role.PlayerId });
                }
                servers.Add(entry);
            }
            r["servers"] = servers;
            r["players"] = players;
            return r;
        }

        private JsonObject DoQuickReg(Dictionary<string, string> msg)
        {
            string name = state.NextGuestName();
            string pwd = state.Rng.Next(10000000, 99999999).ToString();
            state.CreateAccount(name, pwd, true, msg.Get("device"));
            JsonObject r = Ok("Guest account created");
            r["user"] = name;
            r["pwd"] = pwd;
            return r;
        }

        private JsonObject DoReg(Dictionary<string, string> msg)
        {
            string user = msg.Get("userName").Trim();
            string pwd = msg.Get("password");
            if (user.Length == 0 || user.Length > 32) return Fail(8, "The account name must have 1 to 32 characters");
            if (pwd.Length == 0) return Fail(9, "The password is empty");
            if (state.FindAccount(user) != null) return Fail(4, "The account name '" + user + "' is already taken");
            state.CreateAccount(user, pwd, false, msg.Get("device"));
            JsonObject r = Ok("Account created");
            r["user"] = user;
            r["pwd"] = pwd;
            return r;
        }

        private JsonObject DoGetName(Dictionary<string, string> msg)
        {
            JsonObject r = Ok();
            r["name"] = state.RandomName(msg.GetInt("sex"));
            return r;
        }

        private JsonObject DoCreatPlayer(Dictionary<string, string> msg)
        {
            Account account = state.FindAccount(msg.Get("userName"));
            if (account == null) return Fail(2, "Account '" + msg.Get("userName") + "' does not exist");
            if (account.Password != msg.Get("password")) return Fail(3, "Wrong password");
            int serverId = msg.GetInt("serverId");
            if (state.FindServer(serverId) == null) return Fail(10, "Server " + serverId + " does not exist");
            PlayerState existing = state.RoleOn(account.Name, serverId);
            if (existing != null) return Fail(6, "This account already has the role '" + existing.Name + "' on this server");
            string name = msg.Get("name").Trim();
            if (name.Length == 0 || name.Length > 12) return Fail(7, "The name must have 1 to 12 characters");
            if (state.IsNameTaken(name)) return Fail(5, "The name '" + name + "' is already taken");
            PlayerState p = state.CreateRole(account, serverId, name, msg.GetInt("sex"), msg.GetInt("headId"), msg.GetInt("faceId"), msg.GetInt("clothId"));
            JsonObject r = Ok("Role '" + name + "' created");
            r["playerId"] = p.PlayerId;
            return r;
        }

        private JsonObject GetPassword(Dictionary<string, string> msg)
        {
            string email = msg.Get("email").Trim();
            Account account = state.FindAccount(email);
            if (account == null || account.IsGuest) return Fail(11, "No account uses the e-mail '" + email + "'");
            return Ok("The password of '" + account.Name + "' would be mailed to " + email + " (the local server sends no mail)");
        }

        /// <summary>
        /// SDK logins. sdkloginmseed carries a user name and password and is checked against the local
        /// accounts (reply user/pwd/channelUser, as OnDealSdkLoginMSEED reads them); sdklogin&lt;Channel&gt;
        /// gives the channel's user (uin and session) its account; one without them (sdkloginfacebook)
        /// fails with retCode != 0, which the client shows as a tip without calling its handler.
        /// </summary>
        private JsonObject Func(Dictionary<string, string> msg)
        {
            string func = msg.Get("funcName");
            if (func == "sdkloginmseed")
            {
                Account account = state.FindAccount(msg.Get("userName"));
                if (account == null) return Fail(2, "Account '" + msg.Get("userName") + "' does not exist");
                if (account.Password != msg.Get("password")) return Fail(3, "Wrong password");
                JsonObject r = Ok();
                r["user"] = account.Name;
                r["pwd"] = account.Password;
                r["channelUser"] = account.Name;
                return r;
            }
            if (func.StartsWith("sdklogin", StringComparison.Ordinal))
            {
                // A channel login: the channel's user (uin, or the nick name a channel puts its uid in, with its session) has one account here, made on its first login.
                string channel = msg.Get("channel"), uin = msg.Get("uin", "").Length > 0 ? msg.Get("uin") : msg.Get("nickName");
                if (uin.Length == 0 || msg.Get("sessionId").Length == 0 || func != "sdklogin" + channel) return Fail(12, "SDK login '" + func + "' gave no channel account");
                string name = channel + "_" + uin;
                Account account = state.FindAccount(name) ?? state.CreateAccount(name, state.Rng.Next(10000000, 99999999).ToString(), false, msg.Get("device"));
                JsonObject r = Ok();
                r["user"] = account.Name;
                r["pwd"] = account.Password;
                r["channelUser"] = msg.Get("nickName");
                return r;
            }
            return Fail(13, "Unknown function '" + func + "'");
        }

        #endregion

        #region static files

        private HttpResponseData StaticFile(string path)
        {
            string rel = Uri.UnescapeDataString(path ?? string.Empty).Replace('\\', '/').TrimStart('/');
            string full = Path.GetFullPath(Path.Combine(wwwRoot, rel));
            string root = wwwRoot.EndsWith(Path.DirectorySeparatorChar) ? wwwRoot : wwwRoot + Path.DirectorySeparatorChar;
            if (!full.StartsWith(root, StringComparison.Ordinal) || !File.Exists(full)) return HttpResponseData.NotFound(path);
            log("http GET " + rel);
            return new HttpResponseData { ContentType = MimeOf(full), Body = File.ReadAllBytes(full) };
        }

        private static string MimeOf(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".txt": return "text/plain; charset=utf-8";
                case ".json": return "application/json";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".zip": return "application/zip";
                case ".7z": return "application/x-7z-compressed";
                case ".mp3": return "audio/mpeg";
                case ".amr": return "audio/amr";
                default: return "application/octet-stream";
            }
        }

        #endregion
    }
}
