// Stand-in for the game's servers: the matchmaker temple (1138 details, 1139 lists and couples, 1140 publish, 1141 enter, 1144 join and
// the pairing, 1146 withdraw), bride snatching (1139 lists 4-6, 1186-1188) and the marriage fights (1147), the love house (1148, 1149,
// 1150, 1199 the letter) and the wedding date (1163, 1164, 1165).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        public const int MarryXiangQin = 1, MarryZhaoQin = 2, MarryCouples = 3;
        // The bride-snatching lists (MarryListType): couples to snatch from, one couple's contest, the snatchers of one's own couple.
        public const int SnatchCouples = 4, SnatchContest = 5, SnatchMine = 6;
        // Marriage fights (1147): couple challenges a day, the part of a couple's heart stones a won challenge takes, the cool-down after
        // a lost snatch fight and the gold that clears it (1186).
        public const int RobTimesPerDay = 3, RobStonesPart = 5, SnatchCdSeconds = 600, SnatchCdPrice = 20;

        public MerryPlayerDetail DetailOf(PlayerState p)
        {
            PlayerState partner = state.FindPlayer(p.XiaLvId);
            return new MerryPlayerDetail
            {
                IconInfo = IconOf(p), Atk = p.AtkNums, charm = p.Charm, GangName = p.GangName, IsOnLine = p.Online,
                XiaLvID = p.XiaLvId, XiaLvLevel = p.XiaLvLevel, IsMerry = p.IsMerry, XiaLvIconInfo = partner != null ? IconOf(partner) : null,
            };
        }

        private List<MarryEntry> LiveEntries(int serverId, int type)
        {
            state.Marry.RemoveAll(e => e.Ends <= DateTime.UtcNow);
            return state.Marry.Where(e => e.ServerId == serverId && e.MarryType == type).ToList();
        }

        private MarryEntry EntryOf(PlayerState host, int type)
        {
            return host == null ? null : LiveEntries(host.ServerId, type).FirstOrDefault(e => e.HostId == host.PlayerId);
        }

        private MarryListItem ItemOf(PlayerState viewer, MarryEntry e)
        {
            return new MarryListItem
            {
                HeadInfo = IconOf(state.FindPlayer(e.HostId)), Declaration = e.Declaration, SexType = e.SexType, JoinNumber = e.Joins.Count,
                LeftTime = (int)Math.Max(0, (e.Ends - DateTime.UtcNow).TotalSeconds), IsMyJoin = e.Joins.Any(j => j.Key == viewer.PlayerId),
            };
        }

        /// <summary>1138: the details of player PlayerID: level, power, gang, online, marriage, and the photo and voice clip the
        /// static files hold. An arena guard (PlayerID 0) is no player and has none.</summary>
        private void MarryDetail(PlayerState p, MarryPlayerDetailRequest req, ProtoRespon r)
        {
            PlayerState who = req == null ? null : state.FindPlayer(req.PlayerID);
            if (who == null || who.ServerId != p.ServerId) { Error(r, "No such player on this server"); return; }
            r.PlayerDetailRespon = DetailOf(who);
            int photo = state.PhotoVersion(who.PlayerId);
            r.PlayerDetailRespon.IconInfo.Url = photo > 0 ? photo.ToString() : null;
            r.PlayerDetailRespon.soundUrl = state.HasVoice(who.PlayerId) ? "sound/" + who.PlayerId + "_0.amr" : null;
        }

        /// <summary>
        /// 1139: the live entries of MarryType on the player's server, Name filtering the host's name;
        /// SortType 2 newest first, else most joined first; Num entries from index. ListNum is the total.
        /// </summary>
        private void MarryList(PlayerState p, XiangQinListRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed list request"); return; }
            string search = string.IsNullOrWhiteSpace(req.Name) ? null : req.Name.Trim();
            if (req.MarryType == MarryCouples) { CoupleList(p, req, search, r); return; }
            if (req.MarryType == SnatchCouples || req.MarryType == SnatchMine) { SnatchList(p, req.MarryType, req.index, req.Num, search, r); return; }
            if (req.MarryType == SnatchContest) { ContestList(p, req.XiaLvID, r); return; }
            IEnumerable<MarryEntry> list = LiveEntries(p.ServerId, req.MarryType).Where(e => Matches(state.FindPlayer(e.HostId), search));
            list = req.SortType == 2 ? list.OrderByDescending(e => e.Ends) : list.OrderByDescending(e => e.Joins.Count).ThenByDescending(e => e.Ends);
            List<MarryEntry> all = list.ToList();
            r.MarryInfoListRespon = new MarryInfoList
            {
                ListNum = all.Count,
                InfoList = all.Skip(Math.Max(0, req.index)).Take(req.Num > 0 ? req.Num : 10).Select(e => ItemOf(p, e)).ToArray(),
            };
        }

        /// <summary>
        /// 1139 MarryType 3: the couples of the server (each once, by the lower id), Name matching either
        /// side, IsShowCanFight leaving out the player's own; most fate first, Num from index; the player's challenges left today.
        /// </summary>
        private void CoupleList(PlayerState p, XiangQinListRequest req, string search, ProtoRespon r)
        {
            List<PlayerState[]> couples = Couples(p.ServerId).Where(c => Matches(c[0], search) || Matches(c[1], search))
                .Where(c => !req.IsShowCanFight || !c.Contains(p)).OrderByDescending(c => c[0].Fate).ToList();
            r.coupleInfoListRespon = new coupleInfoList
            {
                ListNum = couples.Count, TimesLeft = p.RobTimesLeft,
                InfoList = couples.Skip(Math.Max(0, req.index)).Take(req.Num > 0 ? req.Num : 10).Select(c => new coupleInfoItem
                {
                    CoupleID = (int)c[0].PlayerId, HeadInfo = new[] { IconOf(c[0]), IconOf(c[1]) }, FateValue = c[0].Fate, LoveStoneNumber = c[0].LoveStones,
                }).ToArray(),
            };
        }

        /// <summary>The server's couples, each as [lower id, higher id].</summary>
        private IEnumerable<PlayerState[]> Couples(int serverId)
        {
            return state.Players.Values.Where(a => a.ServerId == serverId && a.XiaLvId > a.PlayerId)
                .Select(a => new[] { a, state.FindPlayer(a.XiaLvId) }).Where(c => c[1] != null);
        }

        /// <summary>
        /// 1139 MarryType 4: the couples a player without a partner may snatch from (not his own), Name matching either side,
        /// most fate first; XiaLvID is the couple he is snatching from (0: none). MarryType 6: the players snatching from
        /// his own couple, each with the side he set out to take. Num rows from index; ListNum is the total.
        /// </summary>
        private void SnatchList(PlayerState p, int type, int index, int num, string search, ProtoRespon r)
        {
            List<LootXiaLvInfo> rows = type == SnatchMine
                ? state.Players.Values.Where(o => o.SnatchCouple > 0 && (o.SnatchTarget == p.PlayerId || o.SnatchTarget == p.XiaLvId) && Matches(o, search))
                    .Select(o => new LootXiaLvInfo { XiaLvIcon = new[] { IconOf(o) }, XiaLvID = o.SnatchCouple, PlayerID = o.PlayerId }).ToList()
                : Couples(p.ServerId).Where(c => !c.Contains(p) && (Matches(c[0], search) || Matches(c[1], search))).OrderByDescending(c => c[0].Fate)
                    .Select(c => new LootXiaLvInfo { XiaLvIcon = new[] { IconOf(c[0]), IconOf(c[1]) }, FateValue = c[0].Fate, XiaLvID = c[0].PlayerId, PlayerID = c[0].PlayerId }).ToList();
            r.LootXiaLvListRespon = new LootXiaLvList
            {
                ListNum = rows.Count, XiaLvID = p.SnatchCouple,
                ListInfo = rows.Skip(Math.Max(0, index)).Take(num > 0 ? num : 10).ToArray(),
            };
        }

        /// <summary>
        /// 1139 MarryType 5 (and the replies of 1188, 1186): the contest for the side of couple coupleId that its snatchers set
        /// out to take: the partner who holds that side, with the couple's fate, and the other snatchers of it; the player's
        /// cool-down after a lost fight (1147).
        /// </summary>
        private void ContestList(PlayerState p, long coupleId, ProtoRespon r)
        {
            PlayerState[] couple = Couples(p.ServerId).FirstOrDefault(c => c[0].PlayerId == coupleId);
            if (couple == null) { Error(r, "This couple is no more"); return; }
            long target = p.SnatchCouple == coupleId ? p.SnatchTarget : couple[0].PlayerId;
            PlayerState holder = couple[0].PlayerId == target ? couple[1] : couple[0];
            List<LootInfo> rows = new List<LootInfo> { new LootInfo { XiaLvIcon = IconOf(holder), FateValue = holder.Fate } };
            rows.AddRange(state.Players.Values.Where(o => o != p && o.SnatchCouple == coupleId && o.SnatchTarget == target).Select(o => new LootInfo { XiaLvIcon = IconOf(o) }));
            r.LootInfoListRespon = new LootInfoList { ListInfo = rows.ToArray(), ListNum = rows.Count, CDTime = p.SnatchCdLeft };
        }

        /// <summary>1188: the player (without a partner) sets out to snatch side PlayerID of couple XiaLvID; one couple at a time.</summary>
        private void ChooseSnatch(PlayerState p, ChooseFightRequest req, ProtoRespon r)
        {
            if (p.XiaLvId > 0 || p.IsMerry) { Error(r, "You already have a partner"); return; }
            PlayerState[] couple = req == null ? null : Couples(p.ServerId).FirstOrDefault(c => c[0].PlayerId == req.XiaLvID);
            if (couple == null || !couple.Any(c => c.PlayerId == req.PlayerID)) { Error(r, "This couple is no more"); return; }
            if (p.SnatchCouple > 0 && p.SnatchCouple != req.XiaLvID) { Error(r, "You are snatching from another couple: give that up first"); return; }
            p.SnatchCouple = req.XiaLvID;
            p.SnatchTarget = req.PlayerID;
            ContestList(p, req.XiaLvID, r);
        }

        /// <summary>1187: gives up the snatch; the reply is the first page of the couples.</summary>
        private void GiveUpSnatch(PlayerState p, ProtoRespon r)
        {
            if (p.SnatchCouple == 0) { Error(r, "You are not snatching from anyone"); return; }
            p.SnatchCouple = p.SnatchTarget = 0;
            SnatchList(p, SnatchCouples, 0, 10, null, r);
        }

        /// <summary>1186: clears the snatch's cool-down after a lost fight for SnatchCdPrice gold; the reply is the contest.</summary>
        private void ClearSnatchCD(PlayerState p, ProtoRespon r)
        {
            if (p.SnatchCouple == 0) { Error(r, "You are not snatching from anyone"); return; }
            if (p.SnatchCdLeft <= 0) { Error(r, "There is no cool-down to clear"); return; }
            if (p.Gold < SnatchCdPrice) { Error(r, "Not enough gold: clearing the cool-down costs " + SnatchCdPrice + ", you have " + p.Gold); return; }
            p.Gold -= SnatchCdPrice;
            p.SnatchCdUntil = DateTime.MinValue;
            r.PlayerInfo = PlayerInfoOf(p);
            ContestList(p, p.SnatchCouple, r);
        }

        /// <summary>
        /// 1147: a marriage fight, won when the player's team power reaches the other side's, as the other fights. A player
        /// snatching from couple HostPlayerID fights OtherPlayerID, who holds the side he set out to take or is snatching it too;
        /// any other request challenges the couple of HostPlayerID and OtherPlayerID. The reply is the battle's result.
        /// </summary>
        private void MarryFight(PlayerState p, MarryEnterFightRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed fight request"); return; }
            if (p.SnatchCouple != 0 && p.SnatchCouple == req.HostPlayerID) SnatchFight(p, req.OtherPlayerID, r);
            else CoupleFight(p, req.HostPlayerID, req.OtherPlayerID, r);
        }

        /// <summary>
        /// A snatch fight, not while the cool-down runs. Won against the holder: the old couple ends, its snatchers drop out and the
        /// player and the side he took are the couple; won against another snatcher: that one drops out; lost: the cool-down runs.
        /// </summary>
        private void SnatchFight(PlayerState p, long otherId, ProtoRespon r)
        {
            PlayerState[] couple = Couples(p.ServerId).FirstOrDefault(c => c[0].PlayerId == p.SnatchCouple);
            if (couple == null) { Error(r, "This couple is no more"); return; }
            if (p.SnatchCdLeft > 0) { Error(r, "Your snatching cools down for " + p.SnatchCdLeft + " s"); return; }
            PlayerState target = couple[0].PlayerId == p.SnatchTarget ? couple[0] : couple[1], holder = couple[0] == target ? couple[1] : couple[0];
            PlayerState other = state.FindPlayer(otherId);
            bool rival = other != null && other != p && other.SnatchCouple == p.SnatchCouple && other.SnatchTarget == p.SnatchTarget;
            if (other != holder && !rival) { Error(r, "He is not in this contest"); return; }
            bool win = p.AtkNums >= other.AtkNums;
            if (!win) p.SnatchCdUntil = DateTime.UtcNow.AddSeconds(SnatchCdSeconds);
            else if (rival) other.SnatchCouple = other.SnatchTarget = 0;
            else
            {
                EndCouple(target, holder);
                foreach (PlayerState o in state.Players.Values.Where(o => o.SnatchCouple == couple[0].PlayerId)) o.SnatchCouple = o.SnatchTarget = 0;
                target.XiaLvId = p.PlayerId;
                p.XiaLvId = target.PlayerId;
            }
            Notice(r, (win ? "Won against " : "Lost to ") + other.Name + " (" + p.AtkNums + " vs " + other.AtkNums + ")" + (win && !rival ? ": " + target.Name + " is your partner now" : ""));
            r.PveResultInfo = new[] { new PveStageResult { IsWin = win } };
        }

        /// <summary>
        /// A challenge of another couple (RobTimesPerDay a day), which fights with the stronger of its two teams; won, the player's
        /// side (he and his partner) takes a RobStonesPart-th of the couple's heart stones.
        /// </summary>
        private void CoupleFight(PlayerState p, long hostId, long otherId, ProtoRespon r)
        {
            PlayerState[] couple = Couples(p.ServerId).FirstOrDefault(c => c[0].PlayerId == Math.Min(hostId, otherId) && c[1].PlayerId == Math.Max(hostId, otherId));
            if (couple == null) { Error(r, "This couple is no more"); return; }
            if (couple.Contains(p)) { Error(r, "You cannot challenge your own couple"); return; }
            if (p.RobTimesLeft <= 0) { Error(r, "No challenges left today"); return; }
            p.RobTimesLeft--;
            int power = Math.Max(couple[0].AtkNums, couple[1].AtkNums);
            bool win = p.AtkNums >= power;
            int stones = win ? couple[0].LoveStones / RobStonesPart : 0;
            foreach (PlayerState side in couple) side.LoveStones -= stones;
            foreach (PlayerState side in new[] { p, state.FindPlayer(p.XiaLvId) }.Where(x => x != null)) side.LoveStones += stones;
            Notice(r, (win ? "Won against " : "Lost to ") + couple[0].Name + " and " + couple[1].Name + " (" + p.AtkNums + " vs " + power + ")" + (win ? ": heart stones +" + stones : ""));
            r.PveResultInfo = new[] { new PveStageResult { IsWin = win } };
        }

        /// <summary>Ends a couple on both sides: partner, fate, heart stones, ring, wedding date.</summary>
        private static void EndCouple(params PlayerState[] sides)
        {
            foreach (PlayerState side in sides)
            {
                side.XiaLvId = 0;
                side.Fate = side.LoveStones = side.WeddingDate = 0;
                side.RingLevel = 1;
            }
        }

        /// <summary>1140: publishes the player's entry (type 1 needs a declaration); one of each type, none with a partner.</summary>
        private void MarryPublish(PlayerState p, MarryRequest req, ProtoRespon r)
        {
            if (req == null || (req.MarryType != MarryXiangQin && req.MarryType != MarryZhaoQin)) { Error(r, "Unknown marriage type"); return; }
            if (p.XiaLvId > 0 || p.IsMerry) { Error(r, "You already have a partner"); return; }
            if (req.MarryType == MarryXiangQin && string.IsNullOrWhiteSpace(req.Des)) { Error(r, "The declaration is empty"); return; }
            if (EntryOf(p, req.MarryType) != null) { Error(r, "You already have an entry on this list"); return; }
            state.Marry.Add(new MarryEntry
            {
                HostId = p.PlayerId, ServerId = p.ServerId, MarryType = req.MarryType, SexType = req.SexType,
                Declaration = req.Des ?? string.Empty, Ends = DateTime.UtcNow + ServerState.MarryEntryLife,
            });
            r.PlayerDetailRespon = DetailOf(p);
        }

        /// <summary>1141: the entry of host PlayerID and MarryType with the page (index, Num) of who joined it.</summary>
        private void MarryEnter(PlayerState p, EnterXiangQinRequest req, ProtoRespon r)
        {
            MarryEntry e = req == null ? null : EntryOf(state.FindPlayer(req.PlayerID), req.MarryType);
            if (e == null) { Error(r, "This entry is over"); return; }
            r.EnterXiangQinRespon = new EnterXiangQin
            {
                ListNum = e.Joins.Count,
                InfoList = e.Joins.Skip(Math.Max(0, req.index)).Take(req.Num > 0 ? req.Num : 10).Select(j =>
                {
                    PlayerState who = state.FindPlayer(j.Key);
                    return new MarryListItem { HeadInfo = IconOf(who), Declaration = j.Value, SexType = who.Sex, IsMyJoin = who == p };
                }).ToArray(),
            };
        }

        /// <summary>
        /// 1144: joins the entry of host PlayerID (not one's own, not twice) with a declaration.
        /// The pairing rule: a courtship (type 2) is taken by the first player who joins it. The server pairs the host and
        /// that player (XiaLvID on both sides, which the details 1138 carry: the temple's wedding tab, the love house and the
        /// couples list read it); the entry stays listed, for its joiners' view, until its time ends and takes no more joins.
        /// The reply carries the joiner's details.
        /// </summary>
        private void MarryJoin(PlayerState p, PartakeMarryRequest req, ProtoRespon r)
        {
            MarryEntry e = req == null ? null : EntryOf(state.FindPlayer(req.PlayerID), req.MarryType);
            if (e == null) { Error(r, "This entry is over"); return; }
            if (e.HostId == p.PlayerId) { Error(r, "You cannot join your own entry"); return; }
            if (e.Joins.Any(j => j.Key == p.PlayerId)) { Error(r, "You already joined this entry"); return; }
            PlayerState host = state.FindPlayer(e.HostId);
            if (e.MarryType == MarryZhaoQin)
            {
                if (p.XiaLvId > 0 || p.IsMerry) { Error(r, "You already have a partner"); return; }
                if (host.XiaLvId > 0) { Error(r, "This courtship is already taken"); return; }
                host.XiaLvId = p.PlayerId;
                p.XiaLvId = host.PlayerId;
                host.SnatchCouple = host.SnatchTarget = p.SnatchCouple = p.SnatchTarget = 0;
            }
            e.Joins.Add(new KeyValuePair<long, string>(p.PlayerId, req.Declaration ?? string.Empty));
            r.PlayerDetailRespon = DetailOf(p);
        }

        private PlayerState PartnerOf(PlayerState p, ProtoRespon r)
        {
            PlayerState partner = state.FindPlayer(p.XiaLvId);
            if (partner == null) Error(r, "You have no partner");
            return partner;
        }

        /// <summary>1148: the love house of the player's couple: the partner, fate, kisses today, kiss prices, ring, heart stones.</summary>
        private void LoveHouse(PlayerState p, ProtoRespon r)
        {
            PlayerState partner = PartnerOf(p, r);
            if (partner == null) return;
            r.coupleInfoRespon = new coupleInfo
            {
                OtherHeadInfo = IconOf(partner), FateValue = p.Fate, CurrLoveTime = p.LoveTimes, LoveTimeLimit = ServerState.LoveTimesPerDay,
                LoveKissGold = ServerState.KissGold, LoveRingLevel = p.RingLevel, LoveStoneNumber = p.LoveStones,
            };
        }

        /// <summary>1149: a kiss of LoveType 1-3 for the partner PlayerID: its gold, then fate, heart stones and silver for both sides.</summary>
        private void LoveKiss(PlayerState p, ClickLoveButtonRequest req, ProtoRespon r)
        {
            PlayerState partner = PartnerOf(p, r);
            if (partner == null) return;
            if (req == null || req.PlayerID != partner.PlayerId || req.LoveType < 1 || req.LoveType > 3) { Error(r, "Malformed kiss request"); return; }
            if (p.LoveTimes >= ServerState.LoveTimesPerDay) { Error(r, "No kisses left today"); return; }
            int gold = ServerState.KissGold[req.LoveType - 1];
            if (p.Gold < gold) { Error(r, "Not enough gold: this kiss costs " + gold + ", you have " + p.Gold); return; }
            p.Gold -= gold;
            p.LoveTimes++;
            foreach (PlayerState side in new[] { p, partner })
            {
                side.Fate += ServerState.KissFate[req.LoveType - 1];
                side.LoveStones += ServerState.KissStones[req.LoveType - 1];
                side.Money += ServerState.KissMoney[req.LoveType - 1];
            }
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1150: the couple's ring one level up, to the last row of db/xinwulevel.db.</summary>
        private void UpgradeRing(PlayerState p, ProtoRespon r)
        {
            PlayerState partner = PartnerOf(p, r);
            if (partner == null) return;
            if (p.RingLevel >= ServerState.RingLevels) { Error(r, "The ring is at its highest level"); return; }
            p.RingLevel = partner.RingLevel = p.RingLevel + 1;
        }

        /// <summary>
        /// 1199 CleanMarryTimeRequest, sent when the player sends a letter (ITEMBASIC.XIUSHU) from the love house: it takes the
        /// letter and ends the couple on both sides (partner, fate, heart stones, ring, wedding date), as the client then asks
        /// its own details again and leaves the love house.
        /// </summary>
        private void CleanMarryTime(PlayerState p, ProtoRespon r)
        {
            PlayerState partner = PartnerOf(p, r);
            if (partner == null) return;
            int letter = (int)ProtoItemEnum.ITEMBASIC.XIUSHU;
            if (ServerState.CountInBag(p, letter) < 1) { Error(r, "You have no " + state.ItemName(letter)); return; }
            ServerState.TakeFromBag(p, letter, 1);
            EndCouple(p, partner);
            r.BagItem = BagItemsOf(p);
            r.PlayerDetailRespon = DetailOf(p);
        }

        private bool CanWed(PlayerState p, ProtoRespon r)
        {
            if (p.IsMerry) { Error(r, "You are already married"); return false; }
            return PartnerOf(p, r) != null;
        }

        /// <summary>1163: the wedding page of a couple not yet married.</summary>
        private void WeddingList(PlayerState p, ProtoRespon r)
        {
            if (CanWed(p, r)) r.WeddingListRespon = new MWeddingList();
        }

        /// <summary>1164: the wedding dates, ID 1 (tomorrow) to WeddingDates: State 1 free, 2 taken by a couple of the server.</summary>
        private void WeddingDates(PlayerState p, ProtoRespon r)
        {
            if (!CanWed(p, r)) return;
            r.ChooseWeddingListRespon = new MChooseWeddingList
            {
                ChooseWeddingItems = Enumerable.Range(1, ServerState.WeddingDates).Select(id => new MChooseWeddingItem { ID = id, State = DateTaken(p, id) ? 2 : 1 }).ToArray(),
            };
        }

        private bool DateTaken(PlayerState p, int id)
        {
            return state.Players.Values.Any(o => o.ServerId == p.ServerId && o.WeddingDate == id);
        }

        /// <summary>1165: books the free date ID for the couple (one booking a couple).</summary>
        private void ChooseWedding(PlayerState p, ChooseWeddingRequest req, ProtoRespon r)
        {
            if (!CanWed(p, r)) return;
            PlayerState partner = state.FindPlayer(p.XiaLvId);
            if (req == null || req.ID < 1 || req.ID > ServerState.WeddingDates) { Error(r, "No such wedding date"); return; }
            if (p.WeddingDate > 0) { Error(r, "Your wedding is already booked"); return; }
            if (DateTaken(p, req.ID)) { Error(r, "This date is taken"); return; }
            p.WeddingDate = partner.WeddingDate = req.ID;
        }

        /// <summary>1146: the host withdraws the entry of PlayerID (himself), a joiner leaves it.</summary>
        private void MarryQuit(PlayerState p, QuitMarryRequest req, ProtoRespon r)
        {
            MarryEntry e = req == null ? null : EntryOf(state.FindPlayer(req.PlayerID), req.MarryType);
            if (e == null) { Error(r, "This entry is over"); return; }
            if (e.HostId == p.PlayerId) state.Marry.Remove(e);
            else if (e.Joins.RemoveAll(j => j.Key == p.PlayerId) == 0) { Error(r, "You have not joined this entry"); return; }
        }
    }
}
