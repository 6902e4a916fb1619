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
    /// GameCommands.Login.cs, GameCommands.Social.cs, GameCommands.Gang.cs, GameCommands.Items.cs, GameCommands.Marry.cs,
    /// GameCommands.Stage.cs, GameCommands.Shop.cs, GameCommands.Activity.cs, GameCommands.Timed.cs, GameCommands.Pay.cs,
    /// GameCommands.Hero.cs, GameCommands.Equip.cs.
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
                // Gang (GameCommands.Gang.cs)
                case CommandID.GangMemberListRequest: GangMembers(p, r); break;
                case CommandID.GangMemberWaitRequest: GangWaitList(p, r); break;
                case CommandID.GangEditRequest: GangEdit(p, req as GangEditRequest, r); break;
                case CommandID.GangMemberOprationRequest: GangMemberOperation(p, req as GangMemberOperationRequest, r); break;
                case CommandID.GangMemberWaitOprationRequest: GangWaitOperation(p, req as GangMemberWaitOperationRequest, r); break;
                case CommandID.GangPVPSignListRequest: GangSignList(p, req as GangPVPSignListRequest, r); break;
                case CommandID.GangPVPRankListRequest: GangRankList(p, req as GangPVPRankListRequest, r); break;
                // Items and shop (GameCommands.Items.cs)
                case CommandID.ShopGoodsListRequest: ShopList(p, r); break;
                case CommandID.BuyItem: ItemBuy(p, req as ItemBuyRequest, r); break;
                case CommandID.ItemUseRequest: ItemUse(p, req as ItemUseRequest, r); break;
                // Marriage (GameCommands.Marry.cs)
                case CommandID.MarryPlayerDetailRequest: MarryDetail(p, req as MarryPlayerDetailRequest, r); break;
                case CommandID.XiangQinListRequest: MarryList(p, req as XiangQinListRequest, r); break;
                case CommandID.MarryRequest: MarryPublish(p, req as MarryRequest, r); break;
                case CommandID.EnterXiangQinRequest: MarryEnter(p, req as EnterXiangQinRequest, r); break;
                case CommandID.PartakeMarryRequest: MarryJoin(p, req as PartakeMarryRequest, r); break;
                case CommandID.QuitMarryRequest: MarryQuit(p, req as QuitMarryRequest, r); break;
                case CommandID.EnterLoveHouseRequest: LoveHouse(p, r); break;
                case CommandID.ClickLoveButtonRequest: LoveKiss(p, req as ClickLoveButtonRequest, r); break;
                case CommandID.UpgradeRingRequest: UpgradeRing(p, r); break;
                case CommandID.WeddingListRequest: WeddingList(p, r); break;
                case CommandID.ChooseWeddingListRequest: WeddingDates(p, r); break;
                case CommandID.ChooseWeddingRequest: ChooseWedding(p, req as ChooseWeddingRequest, r); break;
                case (int)ProtoGameCMD.CMD.CleanMarryTimeRequest: CleanMarryTime(p, r); break;
                case CommandID.ChooseFightRequest: ChooseSnatch(p, req as ChooseFightRequest, r); break;
                case CommandID.GiveUpRequest: GiveUpSnatch(p, r); break;
                case CommandID.ClearCDRequest: ClearSnatchCD(p, r); break;
                case CommandID.MarryEnterFightRequest: MarryFight(p, req as MarryEnterFightRequest, r); break;
                case (int)ProtoGameCMD.CMD.ChatFreeSend: ChatSend(s, p, req as ChatSendRequest, r); break; // the joiner's private line to the host
                // PVE stages (GameCommands.Stage.cs)
                case CommandID.ChaptList: ChaptList(p, r); break;
                case CommandID.PVEStageList: StageList(p, req as StageListRequest, r); break;
                case CommandID.GetPVEResult: StageFight(p, req as PVEStageStartRequest, r); break;
                case CommandID.CleanCD: CleanCD(p, req as CleanCDRequest, r); break;
                case CommandID.BagMaxAddRequest: BagMaxAdd(p, req as BagMaxAddRequest, r); break;
                case CommandID.EquipSell: EquipSell(p, req as EquipSellRequest, r); break;
                case CommandID.XiaKeSell: XiaKeSell(p, req as XiaKeSellRequest, r); break;
                // Equipment and heroes (GameCommands.Equip.cs)
                case CommandID.TeamUpdate: TeamUpdate(p, req as TeamPosUpdateRequir, r); break;
                case CommandID.EquipXiLian: EquipXiLian(p, req as EquipXiLianRequest, r); break;
                case CommandID.EquipMake: EquipMake(p, req as EquipMakeRequest, r); break;
                case CommandID.XiaKeMake: XiaKeMake(p, req as XiaKeMakeRequest, r); break;
                // Pay (GameCommands.Pay.cs): never credits anything
                case CommandID.PayListInfoRequest: PayList(p, req as PayListInfoRequest, r); break;
                case CommandID.ClientRechargeRequest: Recharge(p, req as ClientRechargeRequest, r); break;
                case CommandID.PayOrderVerifyRequest: PayVerify(p, req as PayOrderVerifyRequest, r); break;
                case CommandID.PayResultsNoticeRequest: PayResultNotice(p, req as PayResultsNoticeRequest, r); break;
                // Shops (GameCommands.Shop.cs)
                case CommandID.BuyXiake: RecruitHero(p, req as XiakeBuyRequest, r); break;
                case CommandID.HunYuShop: HunYuShop(p, r); break;
                case CommandID.HunYuShopBuy: HunYuBuy(p, req as HunYuBuyRequest, r); break;
                case CommandID.VIPShopGoodsListRequest: VipShop(p, req as VIPShopGoodsListRequest, r); break;
                // Activities (GameCommands.Activity.cs)
                case CommandID.HDFucntionListRequest: FunctionList(p, r); break;
                case CommandID.HDLuckyPlayerRequest: LuckyPlayer(p, req as HDLuckyPlayerRequest, r); break;
                case CommandID.HDLuckyPlayerListRequest: LuckyPlayerList(p, req as HDLuckyPlayerListRequest, r); break;
                case CommandID.CornucopiaOpenRequest: CornucopiaOpenInfo(p, r); break;
                case CommandID.CornucopiaGetRequest: CornucopiaGet(p, r); break;
                case CommandID.HuoDongStartRequest: HuoDongStart(p, req as HuoDongStartRequest, r); break;
                case CommandID.HuoDongSuanGuaRequest: SuanGua(p, req as HuoDongSuanGuaRequest, r); break;
                case CommandID.RewardsInfoDetailRequest: RewardsDetail(p, req as RewardsInfoDetailRequest, r); break;
                case CommandID.HuoDongChiBZRequest: ChiBaoZi(p, r); break;
                case CommandID.HuoDongTowerRequest: Tower(p, r); break;
                case CommandID.DailyPayListRequest: DailyPayList(p, r); break;
                case CommandID.PVPGiftsEXListRequest: ShengWangShop(p, req as PVPGiftsEXListRequest, r); break;
                case CommandID.ShengWangGoodsEXRequest: ShengWangBuy(p, req as ItemShengWangEXRequest, r); break;
                // Notices, gift codes, achievements, arena and player details (GameCommands.Info.cs)
                case CommandID.GameNoticeRequest: GameNotice(p, r); break;
                case CommandID.ExchangeRewardsRequest: ExchangeCode(p, req as ExchangeRewardsRequest, r); break;
                case CommandID.AchieveRequest: Achievements(p, req as AchieveRequest, r); break;
                case CommandID.PVPArenaList: ArenaList(p, r); break;
                case CommandID.PVPArenaStartRequest: ArenaFight(p, req as PVPAreanStartRequest, r); break;
                case CommandID.RankListRequest: RankList(p, req as RankListRequest, r); break;
                case CommandID.PVPRaceList: RaceList(p, r); break;
                case CommandID.PVPRaceStart: RaceFight(p, req as PVPRaceStartRequest, r); break;
                case CommandID.ComplaintRequest: Complaint(p, req as ComplaintRequest, r); break;
                // Meridians, collection book, hero pavilion and team slots (GameCommands.Hero.cs)
                case CommandID.LevelUpJingMaiRequest: JingMaiLevelUp(p, r); break;
                case CommandID.CollectInfoRequest: Collection(p, req as CollectInfoRequest, r); break;
                case CommandID.HeroPavilionListRequest: HeroPavilion(p, req as HeroPavilionListRequest, r); break;
                case CommandID.TeamChange: TeamChange(p, req as TeamPosChangeRequir, r); break;
                default: break; // unknown command: the empty echo
            }
        }

        /// <summary>The CleanCDRequest kind MUIRaceList sends to buy a race attempt.</summary>
        public const int RaceBuyKind = 9;
        /// <summary>The CleanCDRequest kinds the tower trial and the adventure send to buy a reward take and an adventure.</summary>
        public const int TowerBuyKind = 10, AdventureBuyKind = 11;

        /// <summary>1037 CleanCDRequest: its kind picks the timer or refresh it buys (soul-jade shelf, race attempt, stage attempts, sweep).</summary>
        private void CleanCD(PlayerState p, CleanCDRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed cool-down request"); return; }
            if (req.IDType == CleanCDRequest.ShopHunYu) HunYuRefresh(p, req, r);
            else if (req.IDType == RaceBuyKind) RaceBuy(p, req, r);
            else if (req.IDType == TowerBuyKind) TowerBuy(p, r);
            else if (req.IDType == AdventureBuyKind) AdventureBuy(p, r);
            else StageCD(p, req, r);
        }

        private static readonly HashSet<int> Handled = new HashSet<int>
        {
            CommandID.PlayerLogin, CommandID.FriendsListRequest, CommandID.FriendsOptionRequest, CommandID.FriendsGiftsGetRequest,
            CommandID.ChatListRequest, CommandID.ChatSendRequest, CommandID.ShopGoodsListRequest, CommandID.BuyItem,
            CommandID.ItemUseRequest, CommandID.MarryPlayerDetailRequest, CommandID.XiangQinListRequest, CommandID.MarryRequest,
            CommandID.EnterXiangQinRequest, CommandID.PartakeMarryRequest, CommandID.QuitMarryRequest,
            CommandID.EnterLoveHouseRequest, CommandID.ClickLoveButtonRequest, CommandID.UpgradeRingRequest,
            CommandID.WeddingListRequest, CommandID.ChooseWeddingListRequest, CommandID.ChooseWeddingRequest,
            (int)ProtoGameCMD.CMD.CleanMarryTimeRequest, CommandID.ChooseFightRequest, CommandID.GiveUpRequest, CommandID.ClearCDRequest,
            CommandID.MarryEnterFightRequest,
            (int)ProtoGameCMD.CMD.ChatFreeSend, CommandID.PayListInfoRequest, CommandID.ClientRechargeRequest,
            CommandID.PayOrderVerifyRequest, CommandID.ChaptList, CommandID.PVEStageList, CommandID.GetPVEResult,
            CommandID.CleanCD, CommandID.BagMaxAddRequest, CommandID.EquipSell, CommandID.XiaKeSell,
            CommandID.GangMemberListRequest, CommandID.GangMemberWaitRequest, CommandID.GangEditRequest,
            CommandID.GangMemberOprationRequest, CommandID.GangMemberWaitOprationRequest, CommandID.GangPVPSignListRequest,
            CommandID.GangPVPRankListRequest, CommandID.PayResultsNoticeRequest, CommandID.BuyXiake,
            CommandID.HDFucntionListRequest, CommandID.HDLuckyPlayerRequest, CommandID.HDLuckyPlayerListRequest,
            CommandID.HunYuShop, CommandID.HunYuShopBuy, CommandID.CornucopiaOpenRequest, CommandID.CornucopiaGetRequest,
            CommandID.VIPShopGoodsListRequest, CommandID.HuoDongStartRequest, CommandID.HuoDongSuanGuaRequest,
            CommandID.RewardsInfoDetailRequest, CommandID.GameNoticeRequest, CommandID.ExchangeRewardsRequest,
            CommandID.AchieveRequest, CommandID.PVPArenaList, CommandID.PVPArenaStartRequest, CommandID.RankListRequest,
            CommandID.ComplaintRequest, CommandID.PVPRaceList, CommandID.PVPRaceStart,
            CommandID.LevelUpJingMaiRequest, CommandID.CollectInfoRequest, CommandID.HeroPavilionListRequest,
            CommandID.TeamChange, CommandID.TeamUpdate, CommandID.EquipXiLian, CommandID.EquipMake, CommandID.XiaKeMake,
            CommandID.HuoDongChiBZRequest, CommandID.HuoDongTowerRequest, CommandID.DailyPayListRequest, CommandID.PVPGiftsEXListRequest, CommandID.ShengWangGoodsEXRequest,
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

        /// <summary>Experience won (PlayerState.GainExp); the reply carries the heroes, whose main one may have gone up levels, and the team's power.</summary>
        private static void GainExp(PlayerState p, int exp, ProtoRespon r)
        {
            p.GainExp(exp);
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            r.PosList = PosListOf(p);
        }

        public static MPlayerInfo PlayerInfoOf(PlayerState p)
        {
            return new MPlayerInfo
            {
                Money = p.Money, Gold = p.Gold, GoldRecord = p.GoldRecord, HunYu = p.HunYu, ShengWang = p.ShengWang,
                RongYu = p.RongYu, ExpXiaKe = p.ExpXiaKe, VipLevel = p.VipLevel, Tili = p.Tili, TiliMax = p.TiliMax,
                Naili = p.Naili, NailiMax = p.NailiMax, NumsXiLian = p.NumsXiLian, GangID = p.GangID, GangName = p.GangName,
                LevelJingMai = p.LevelJingMai, LevelStar = p.LevelStar, IsShowCornucopia = CornucopiaOpen(p),
                TimeCDPveQuick = p.SweepCdLeft, CDPveCleanPrice = ServerState.SweepCdPrice,
            };
        }

        /// <summary>The tool bag; an item the shop sells carries its price and today's buys left (the bag's buy button).</summary>
        public MBagItemTools BagItemsOf(PlayerState p)
        {
            return new MBagItemTools
            {
                ItemList = p.Items.Select(kv =>
                {
                    ItemDef d;
                    state.Catalogue.TryGetValue(kv.Key, out d);
                    return new MItemToolsInfo { IDItem = kv.Key, Nums = kv.Value, Price = d != null ? d.PriceGold : 0, NumsBuyLeft = d != null ? BuysLeft(p, d) : 0 };
                }).ToArray(),
            };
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
                    PropValueBase = hero != null ? SlotStats(hero, equips) : null,
                });
            }
            return new MPosList { PosList = list.ToArray(), AtkNums = p.AtkNums };
        }

        // A slot's stats: its hero's, plus for each stat what the pieces worn there give (base and refined).
        private static int[] SlotStats(MXiaKeInfo hero, MEquipInfo[] equips)
        {
            int[] stats = (int[])hero.PropValueCurrent.Clone();
            foreach (MEquipInfo e in equips)
                for (int i = 0; i < stats.Length; i++)
                    stats[i] += (i < e.PropValueBase.Length ? e.PropValueBase[i] : 0) + (i < e.PropValueXiLian.Length ? e.PropValueXiLian[i] : 0);
            return stats;
        }

        // Equipment ids of db/equip.db (301...) take the slot kinds in turn: 301 weapon, 302 head, 303 body, 304 ornament, 305 weapon...
        private static long EquipOfKind(MEquipInfo[] equips, int kind)
        {
            MEquipInfo e = equips.FirstOrDefault(x => (x.IDEquip - 301) % 4 == kind);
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
