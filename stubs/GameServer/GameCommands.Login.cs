// Stand-in for the game's servers: socket login (1001), player data (1005) and the heartbeat (1172).
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>
        /// 1001 ConnectRequest: the account must exist with this password, the server must exist and
        /// the role playerId must belong to the account on that server. The reply carries
        /// LoginResultRespon.SignKey; DealFirstRespon reads nothing else.
        /// </summary>
        private void Connect(Session s, ConnectRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed login request"); return; }
            Account account = state.FindAccount(req.userName);
            if (account == null) { Error(r, "Account '" + req.userName + "' does not exist"); return; }
            if (account.Password != req.password) { Error(r, "Wrong password"); return; }
            if (state.FindServer(req.serverId) == null) { Error(r, "Server " + req.serverId + " does not exist"); return; }
            PlayerState p = state.FindPlayer(req.playerId);
            if (p == null || p.AccountName != account.Name || p.ServerId != req.serverId)
            {
                PlayerState own = state.RoleOn(account.Name, req.serverId);
                Error(r, own == null ? "No role on this server: create one first" : "Role " + req.playerId + " is not yours on this server");
                return;
            }
            if (s.Player != null && s.Player != p) sessions.Remove(s);
            s.Player = p;
            s.ChatDelivered.Clear();
            s.SignKey = Guid.NewGuid().ToString("N");
            if (!sessions.Contains(s)) sessions.Add(s);
            p.Online = true;
            p.RollDay(DateTime.Today);
            r.LoginResultRespon = new LoginResult { SignKey = s.SignKey };
        }

        /// <summary>1005 PlayerLoginRequest: the whole player state, in every payload field that exists.</summary>
        private void PlayerLogin(Session s, PlayerState p, PlayerLoginRequest req, ProtoRespon r)
        {
            r.PlayerInfo = PlayerInfoOf(p);
            r.PosList = PosListOf(p);
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            r.XiaLingList = p.HeroShards.Select(kv => new MXiaLingInfo { SuiPianID = kv.Key, Nums = kv.Value }).ToArray();
            r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            r.SuiPianEquip = p.EquipShards.Select(kv => new MEquipSuiPian { SuiPianID = kv.Key, Nums = kv.Value }).ToArray();
            r.BagBaoWu = new MBagBaoWu { BaoWuList = p.Treasures.ToArray() };
            r.BagLipin = BagLipinOf(p);
            r.BagItem = BagItemsOf(p);
            r.ParnerList = new MParnerList { ParnerIDList = p.Partners.ToArray() };
            r.PlayerDetailRespon = new MerryPlayerDetail { IconInfo = IconOf(p), Atk = p.AtkNums, GangName = p.GangName, IsOnLine = true };
        }

        /// <summary>1172 HeartRequest: echoed (SerialID, ProtoCMD); keeps the session alive.</summary>
        private void Heartbeat(Session s, HeartRequest req, ProtoRespon r)
        {
            if (s.Player != null) s.Player.Online = true;
        }
    }
}
