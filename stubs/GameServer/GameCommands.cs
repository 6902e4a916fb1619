// Stand-in for the game's servers: the socket command switch (ProtoCMD -> handler) and the reply builders shared by the handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    /// <summary>
    /// Answers each socket request from <see cref="ServerState"/>. The reply always echoes SerialID,
    /// ProtoCMD and LuaFunctionCs; errors go in SysNotify with IsErrorRet (ProtoRespon.PrintSysNotify);
    /// a command with no handler gets that empty echo. Handlers live in partial files by theme:
    /// GameCommands.Login.cs, GameCommands.Social.cs, GameCommands.Items.cs, GameCommands.Pay.cs.
    /// To add a command: a case below and a handler method in the file of its theme.
    /// </summary>
    public sealed partial class GameCommands
    {
        private readonly ServerState state;
        private readonly Action<string> log;
        private readonly List<Session> sessions = new List<Session>();

        public GameCommands(ServerState state, Action<string> log)
        {
            this.state = state;
            this.log = log;
        }

        /// <summary>Handles one request and frames the reply, both under the state lock (the reply shares live objects).</summary>
        public byte[] Reply(Session s, ProtoRequest req)
        {
            lock (state.Sync)
            {
                return Session.Frame(Handle(s, req));
            }
        }

        public ProtoRespon Handle(Session s, ProtoRequest req)
        {
            ProtoRespon r = new ProtoRespon { SerialID = req.SerialID, ProtoCMD = req.ProtoCMD, LuaFunctionCs = req.LuaFunctionCs };
            lock (state.Sync)
            {
                s.LastSeen = DateTime.UtcNow;
                if (s.Player != null) s.Player.RollDay(DateTime.Today);
                try
                {
                    Dispatch(s, req, r);
                }
                catch (Exception e)
                {
                    log("cmd " + req.ProtoCMD + " failed: " + e);
                    Error(r, "Server error: " + e.Message);
                }
            }
            log("socket #" + s.Id + " cmd " + req.ProtoCMD + " serial " + req.SerialID + (r.IsRetError ? " -> error " + r.SysNotify[0].Content : " -> ok"));
            return r;
        }

        private void Dispatch(Session s, ProtoRequest req, ProtoRespon r)
        {
            switch (req.ProtoCMD)
            {
                // Session (GameCommands.Login.cs)
                case CommandID.SocktConnect: Connect(s, req as ConnectRequest, r); return;
                case CommandID.HeartBeatRequest: Heartbeat(s, req as HeartRequest, r); return;
            }
            if (s.Player == null)
            {
                if (IsHandled(req.ProtoCMD)) Error(r, "Not logged in: send 1001 first");
                return;
            }
            PlayerState p = s.Player;
            switch (req.ProtoCMD)
            {
                case CommandID.PlayerLogin: PlayerLogin(s, p, req as PlayerLoginRequest, r); break;
                // Social (GameCommands.Social.cs)
                case CommandID.FriendsListRequest: FriendsList(p, req as FriendsListRequest, r); break;
                case CommandID.FriendsOptionRequest: FriendsOperation(p, req as FriendsOperationRequest, r); break;
                case CommandID.FriendsGiftsGetRequest: FriendsTakeGifts(p, req as FriendsGetGiftsRequest, r); break;
                case CommandID.ChatListRequest: ChatList(s, p, req as ChatListRequest, r); break;
                case CommandID.ChatSendRequest: ChatSend(s, p, req as ChatSendRequest, r); break;
                // Items and shop (GameCommands.Items.cs)
                case CommandID.ShopGoodsListRequest: ShopList(p, r); break;
                case CommandID.BuyItem: ItemBuy(p, req as ItemBuyRequest, r); break;
                case CommandID.ItemUseRequest: ItemUse(p, req as ItemUseRequest, r); break;
                // Pay (GameCommands.Pay.cs): never credits anything
                case CommandID.PayListInfoRequest: PayList(p, req as PayListInfoRequest, r); break;
                case CommandID.ClientRechargeRequest: Recharge(p, req as ClientRechargeRequest, r); break;
                case CommandID.PayOrderVerifyRequest: PayVerify(p, req as PayOrderVerifyRequest, r); break;
                // Notices, gift codes, achievements, arena and player details (GameCommands.Info.cs)
                case CommandID.GameNoticeRequest: GameNotice(p, r); break;
                case CommandID.ExchangeRewardsRequest: ExchangeCode(p, req as ExchangeRewardsRequest, r); break;
                case CommandID.AchieveRequest: Achievements(p, req as AchieveRequest, r); break;
                case CommandID.PVPArenaList: ArenaList(p, r); break;
                case CommandID.PVPArenaStartRequest: ArenaFight(p, req as PVPAreanStartRequest, r); break;
                case CommandID.RankListRequest: RankList(p, req as RankListRequest, r); break;
                case CommandID.PVPRaceList: RaceList(p, r); break;
                case CommandID.PVPRaceStart: RaceFight(p, req as PVPRaceStartRequest, r); break;
                case CommandID.CleanCD: CleanCD(p, req as CleanCDRequest, r); break;
                case CommandID.MarryPlayerDetailRequest: PlayerDetail(p, req as MarryPlayerDetailRequest, r); break;
                case CommandID.ComplaintRequest: Complaint(p, req as ComplaintRequest, r); break;
                default: break; // unknown command: the empty echo
            }
        }

        private static readonly HashSet<int> Handled = new HashSet<int>
        {
            CommandID.PlayerLogin, CommandID.FriendsListRequest, CommandID.FriendsOptionRequest, CommandID.FriendsGiftsGetRequest,
            CommandID.ChatListRequest, CommandID.ChatSendRequest, CommandID.ShopGoodsListRequest, CommandID.BuyItem,
            CommandID.ItemUseRequest, CommandID.PayListInfoRequest, CommandID.ClientRechargeRequest, CommandID.PayOrderVerifyRequest,
            CommandID.GameNoticeRequest, CommandID.ExchangeRewardsRequest, CommandID.AchieveRequest,
            CommandID.PVPArenaList, CommandID.PVPArenaStartRequest, CommandID.RankListRequest,
            CommandID.MarryPlayerDetailRequest, CommandID.ComplaintRequest, CommandID.PVPRaceList, CommandID.PVPRaceStart,
        };

        public static bool IsHandled(int cmd)
        {
            return cmd == CommandID.SocktConnect || cmd == CommandID.HeartBeatRequest || Handled.Contains(cmd);
        }

        public void Disconnected(Session s)
        {
            lock (state.Sync)
            {
                sessions.Remove(s);
                if (s.Player != null && !sessions.Any(o => o.Player == s.Player)) s.Player.Online = false;
            }
        }

        #region notices

        public static void Notice(ProtoRespon r, string text, bool isError = false, int typeId = 1)
        {
            SystemNotify n = new SystemNotify { TypeID = typeId, Content = text, IsErrorRet = isError };
            r.SysNotify = r.SysNotify == null ? new[] { n } : r.SysNotify.Concat(new[] { n }).ToArray();
        }

        public static void Error(ProtoRespon r, string text)
        {
            Notice(r, text, true);
        }

        #endregion

        #region reply builders

        public static MPlayerInfo PlayerInfoOf(PlayerState p)
        {
            return new MPlayerInfo
            {
                Money = p.Money, Gold = p.Gold, GoldRecord = p.GoldRecord, HunYu = p.HunYu, ShengWang = p.ShengWang,
                RongYu = p.RongYu, ExpXiaKe = p.ExpXiaKe, VipLevel = p.VipLevel, Tili = p.Tili, TiliMax = p.TiliMax,
                Naili = p.Naili, NailiMax = p.NailiMax, NumsXiLian = p.NumsXiLian, GangID = p.GangID, GangName = p.GangName,
                LevelJingMai = p.LevelJingMai, LevelStar = p.LevelStar,
            };
        }

        public static MBagItemTools BagItemsOf(PlayerState p)
        {
            return new MBagItemTools { ItemList = p.Items.Select(kv => new MItemToolsInfo { IDItem = kv.Key, Nums = kv.Value }).ToArray() };
        }

        public static MBagLipin BagLipinOf(PlayerState p)
        {
            return new MBagLipin { LipinList = p.Lipin.Select(kv => new MLipinInfo { IDLipin = kv.Key, Nums = kv.Value }).ToArray() };
        }

        public static MPosList PosListOf(PlayerState p)
        {
            List<MPosInfo> list = new List<MPosInfo>();
            foreach (FormationSlot slot in p.Formation)
            {
                MXiaKeInfo hero = p.Heroes.FirstOrDefault(h => h.UUID == slot.HeroUuid && slot.HeroUuid != 0);
                MEquipInfo[] equips = p.Equips.Where(e => e.PosID == slot.PosID).ToArray();
                list.Add(new MPosInfo
                {
                    PosID = slot.PosID,
                    UUIDXiake = hero != null ? hero.UUID : 0,
                    IDXiake = hero != null ? hero.IDXiake : 0,
                    UUIDEquipWeapon = EquipOfKind(equips, 0),
                    UUIDEquipHead = EquipOfKind(equips, 1),
                    UUIDEquipBody = EquipOfKind(equips, 2),
                    UUIDEquipItem = EquipOfKind(equips, 3),
                    PropValueBase = hero != null ? hero.PropValueCurrent : null,
                });
            }
            return new MPosList { PosList = list.ToArray(), AtkNums = p.AtkNums };
        }

        // Equipment ids 30KKxxx: KK is the slot kind (00 weapon, 01 head, 02 body, 03 ornament).
        private static long EquipOfKind(MEquipInfo[] equips, int kind)
        {
            MEquipInfo e = equips.FirstOrDefault(x => (x.IDEquip / 100) % 100 == kind);
            return e != null ? e.UUID : 0;
        }

        public static PlayerFriends FriendOf(PlayerState viewer, PlayerState other)
        {
            return new PlayerFriends
            {
                IDPlayer = other.PlayerId, NamePlayer = other.Name, IDXiake = other.Avatar, Level = other.Level,
                LevelVip = other.VipLevel, AtkNums = other.AtkNums, IsOnline = other.Online,
                IsSendGifts = viewer.GiftSentToday.Contains(other.PlayerId),
            };
        }

        public static HeadIconInfo IconOf(PlayerState p)
        {
            return new HeadIconInfo { PlayerID = p.PlayerId, Name = p.Name, XiaKeID = p.Avatar, Level = p.Level, VipLevel = p.VipLevel, Sex = p.Sex };
        }

        #endregion
    }
}
