// Stand-in for the game's servers: notices (1077), gift codes (1109), achievements (1125), arena (1040, 1041), its ranking and the full-server rankings (1060), race (1044, 1045, attempts bought with 1037 kind 9), and complaints (1162); player details (1138) are in GameCommands.Marry.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>1077: the server's notices, headed by who is online on the player's server.</summary>
        private void GameNotice(PlayerState p, ProtoRespon r)
        {
            int online = state.Players.Values.Count(o => o.ServerId == p.ServerId && o.Online);
            r.GameNoticeRepson = new GameNoticeListInfo
            {
                Desc = "Welcome, " + p.Name + ": " + online + " online on " + state.FindServer(p.ServerId)?.Name,
                NoticeList = state.Notices.Select(n => new GameNoticeInfo { Title = n.Title, Desc = n.Desc }).ToArray(),
            };
        }

        /// <summary>1109: a known code, once a role, gives its gold or item; an unknown or used code is an error.</summary>
        private void ExchangeCode(PlayerState p, ExchangeRewardsRequest req, ProtoRespon r)
        {
            string code = req == null || req.RewardsCode == null ? string.Empty : req.RewardsCode.Trim();
            if (!state.GiftCodes.TryGetValue(code, out var gift)) { Error(r, "Unknown gift code '" + code + "'"); return; }
            if (!p.CodesUsed.Add(code)) { Error(r, "Gift code " + code + " was already used by " + p.Name); return; }
            if (gift.Key == 0) p.Gold += gift.Value; else ServerState.AddToBag(p, gift.Key, gift.Value);
            r.PlayerInfo = PlayerInfoOf(p);
            r.BagItem = BagItemsOf(p);
            Notice(r, "Gift code " + code + ": " + (gift.Key == 0 ? "gold" : state.ItemName(gift.Key)) + " x" + gift.Value);
        }
    
        /// <summary>1125: ActionType 0 lists every achievement's progress (0 open, 1 reached, 2 taken); 1 takes a reached one's reward.</summary>
        private void Achievements(PlayerState p, AchieveRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed achievement request"); return; }
            if (req.ActionType == 1)
            {
                AchievementDef def = state.Achievements.FirstOrDefault(a => a.TypeMainID == req.TypeMainID && a.ID == req.ID);
                if (def == null) { Error(r, "No achievement " + req.TypeMainID + "/" + req.ID); return; }
                if (AchievementStatus(p, def) != 1) { Error(r, "Achievement " + def.ID + " has no reward to take"); return; }
                p.AchievementsTaken.Add(def.ID);
                ServerState.AddToBag(p, def.RewardItem, def.RewardNums);
                r.BagItem = BagItemsOf(p);
                Notice(r, "Achievement reward: " + state.ItemName(def.RewardItem) + " x" + def.RewardNums);
            }
            r.AchievStatusListRespon = new AchievStatusList
            {
                StatusList = state.Achievements.GroupBy(a => a.TypeMainID).Select(g => new AchievStatusSubList
                {
                    TypeMainID = g.Key,
                    StatusList = g.Select(a => new AchievStatusInfo
                    {
                        ID = a.ID, TypeMainID = a.TypeMainID, TypeSubID = a.ID, Status = AchievementStatus(p, a),
                        StatusCurrent = Math.Min(a.Measure(p), a.Goal) + "/" + a.Goal,
                    }).ToArray(),
                }).ToArray(),
            };
        }

        private static int AchievementStatus(PlayerState p, AchievementDef a)
        {
            return p.AchievementsTaken.Contains(a.ID) ? 2 : a.Measure(p) >= a.Goal ? 1 : 0;
        }
    
        private PVPArenaPlayerInfo ArenaRow(PlayerState viewer, List<ArenaEntry> ladder, int index)
        {
            ArenaEntry e = ladder[index];
            PlayerState o = e.PlayerId != 0 ? state.FindPlayer(e.PlayerId) : null;
            int power = o != null ? o.AtkNums : e.NpcPower;
            return new PVPArenaPlayerInfo
            {
                PlayerID = e.PlayerId, PlayerName = o != null ? o.Name : e.NpcName, IsNpc = o == null, IndexMy = index + 1,
                LevelPlayer = o != null ? o.Level : 1, VipLevel = o != null ? o.VipLevel : 0, Score = power, NameGang = o != null ? o.GangName : string.Empty,
                ProbWinStr = power <= viewer.AtkNums ? "Power " + power + " <= yours" : "Power " + power + " > yours",
                GiftMoney = ArenaMoney(index + 1), IconInfo = o != null ? IconOf(o) : new HeadIconInfo { Name = e.NpcName, Level = 1 },
                IDXiaKeList = o != null ? o.Heroes.Where(h => h.PosID > 0).Select(h => h.IDXiake).ToArray() : null,
            };
        }

        private static int ArenaMoney(int rank)
        {
            return Math.Max(100, 1000 - 100 * (rank - 1));
        }

        /// <summary>1040: the player's arena rank with the five places above and two below; rewards are counted at 21:00.</summary>
        private void ArenaList(PlayerState p, ProtoRespon r)
        {
            List<ArenaEntry> ladder = state.Arena(p);
            int mine = ladder.FindIndex(e => e.PlayerId == p.PlayerId);
            DateTime now = DateTime.Now, reward = now.Date.AddHours(21);
            if (reward <= now) reward = reward.AddDays(1);
            r.PVPAreanaListRespon = new PVPArenaList
            {
                IndexMy = mine + 1, Desc = "Rank " + (mine + 1) + " of " + ladder.Count + ", power " + p.AtkNums,
                TimeToStart = (int)(reward - now).TotalSeconds, TimeTitle = "Reward " + ArenaMoney(mine + 1) + " silver in",
                PlayerList = Enumerable.Range(Math.Max(0, mine - 5), Math.Min(ladder.Count, mine + 3) - Math.Max(0, mine - 5)).Select(i => ArenaRow(p, ladder, i)).ToArray(),
            };
        }

        /// <summary>1041: a fight with a higher place for ServerState.ArenaNaili stamina; the greater power wins and takes the loser's place.</summary>
        private void ArenaFight(PlayerState p, PVPAreanStartRequest req, ProtoRespon r)
        {
            List<ArenaEntry> ladder = state.Arena(p);
            int mine = ladder.FindIndex(e => e.PlayerId == p.PlayerId);
            int target = req == null ? -1 : ladder.FindIndex(e => (e.PlayerId != 0 ? state.FindPlayer(e.PlayerId).Name : e.NpcName) == req.TargetPlayer);
            if (target < 0) { Error(r, "No arena player " + (req == null ? "" : req.TargetPlayer)); return; }
            if (target >= mine) { Error(r, "You can only challenge players ranked above you"); return; }
            if (p.Naili < ServerState.ArenaNaili) { Error(r, "Not enough stamina: a fight needs " + ServerState.ArenaNaili + ", you have " + p.Naili); return; }
            p.Naili -= ServerState.ArenaNaili;
            ArenaEntry t = ladder[target];
            int power = t.PlayerId != 0 ? state.FindPlayer(t.PlayerId).AtkNums : t.NpcPower;
            bool win = p.AtkNums >= power;
            if (win) { ladder[target] = ladder[mine]; ladder[mine] = t; }
            r.PVPAreanaResultInfo = new PVPAreanResult { BattleDataInfo = new BattleData() };
            r.PlayerInfo = PlayerInfoOf(p);
            Notice(r, (win ? "Won against " : "Lost to ") + req.TargetPlayer + " (" + p.AtkNums + " vs " + power + "): rank " + (ladder.FindIndex(e => e.PlayerId == p.PlayerId) + 1));
        }

        /// <summary>The full-server rankings (14-16): every player of every server by power, level and race score.</summary>
        private static readonly Dictionary<int, (string Title, string ScoreTitle, Func<PlayerState, int> Score)> FullServerRanks =
            new Dictionary<int, (string, string, Func<PlayerState, int>)>
            {
                { 14, ("All servers: power", "Power", o => o.AtkNums) },
                { 15, ("All servers: level", "Level", o => o.Level) },
                { 16, ("All servers: race", "Race score", o => o.RaceScore) },
            };

        /// <summary>The rankings of the player's own server (the rankings frame's pages): 2 power, 3 level.</summary>
        private static readonly Dictionary<int, (string Title, string ScoreTitle, Func<PlayerState, int> Score)> ServerRanks =
            new Dictionary<int, (string, string, Func<PlayerState, int>)>
            {
                { 2, ("Power", "Power", o => o.AtkNums) },
                { 3, ("Level", "Level", o => o.Level) },
            };

        /// <summary>1060: the first Nums places of ranking 1, the arena ladder, or of a full-server or own-server ranking, with the player's own place.</summary>
        private void RankList(PlayerState p, RankListRequest req, ProtoRespon r)
        {
            bool full = req != null && FullServerRanks.ContainsKey(req.IDRank);
            if (req != null && (FullServerRanks.TryGetValue(req.IDRank, out var rank) || ServerRanks.TryGetValue(req.IDRank, out rank)))
            {
                List<PlayerState> all = state.Players.Values.Where(o => full || o.ServerId == p.ServerId).OrderByDescending(rank.Score).ThenBy(o => o.PlayerId).ToList();
                r.RankListRespon = new RankListInfo
                {
                    Title = rank.Title, ScoreTitle = rank.ScoreTitle, IndexMy = all.IndexOf(p) + 1, ScoreMy = rank.Score(p),
                    PlayerList = all.Take(Math.Max(req.Nums, 1)).Select((o, i) => new PVPArenaPlayerInfo
                    {
                        PlayerID = o.PlayerId, PlayerName = o.Name, IndexMy = i + 1, LevelPlayer = o.Level, VipLevel = o.VipLevel, Score = rank.Score(o),
                        NameGang = o.GangName, SeverName = full ? state.FindServer(o.ServerId)?.Name : null, IconInfo = IconOf(o),
                    }).ToArray(),
                };
                return;
            }
            if (req == null || req.IDRank != 1) { Error(r, "No ranking " + (req == null ? 0 : req.IDRank)); return; }
            List<ArenaEntry> ladder = state.Arena(p);
            r.RankListRespon = new RankListInfo
            {
                Title = "Arena", ScoreTitle = "Power", IndexMy = ladder.FindIndex(e => e.PlayerId == p.PlayerId) + 1, ScoreMy = p.AtkNums,
                PlayerList = Enumerable.Range(0, Math.Min(Math.Max(req.Nums, 1), ladder.Count)).Select(i => ArenaRow(p, ladder, i)).ToArray(),
            };
        }
    
        /// <summary>1162: a report of another player, once per reporter.</summary>
        private void Complaint(PlayerState p, ComplaintRequest req, ProtoRespon r)
        {
            PlayerState o = req == null ? null : state.FindPlayer(req.PlayerID);
            if (o == null) { Error(r, "No player " + (req == null ? 0 : req.PlayerID)); return; }
            if (o == p) { Error(r, "You cannot report yourself"); return; }
            if (!o.ComplaintsFrom.Add(p.PlayerId)) { Error(r, "You have already reported " + o.Name); return; }
            Notice(r, o.Name + " reported (" + o.ComplaintsFrom.Count + " report(s))");
        }
    
        /// <summary>The race field of a player's server by score: (name, score, power, player or null).</summary>
        private List<(string Name, int Score, int Power, PlayerState Player)> RaceField(PlayerState p)
        {
            p.InRace = true;
            return ServerState.RaceNpcs.Select(n => (n.Name, n.Score, n.Power, (PlayerState)null))
                .Concat(state.Players.Values.Where(o => o.ServerId == p.ServerId && o.InRace).Select(o => (o.Name, o.RaceScore, o.AtkNums, o)))
                .OrderByDescending(e => e.Item2).ToList();
        }

        /// <summary>1044: the player's race rank, score and attempts, and the others of the field; the race closes daily at 22:00.</summary>
        private PVPRaceList RaceInfo(PlayerState p)
        {
            var field = RaceField(p);
            DateTime now = DateTime.Now, close = now.Date.AddHours(22);
            if (close <= now) close = close.AddDays(1);
            return new PVPRaceList
            {
                IndexMy = field.FindIndex(e => e.Player == p) + 1, Score = p.RaceScore, TimesLeft = p.RaceTimesLeft,
                BuyTimesLeft = p.RaceBuysLeft, BuyTimesPrice = ServerState.RaceBuyPrice,
                TimeClose = (int)(close - now).TotalSeconds, TimeCloseTitle = "Closes in",
                PlayerList = field.Select((e, i) => new PVPArenaPlayerInfo
                {
                    PlayerID = e.Player != null ? e.Player.PlayerId : 0, PlayerName = e.Name, IndexMy = i + 1, Score = e.Score, IsNpc = e.Player == null,
                    LevelPlayer = e.Player != null ? e.Player.Level : 1, ProbWinStr = "Power " + e.Power,
                    IDXiaKeList = e.Player != null ? e.Player.Heroes.Where(h => h.PosID > 0).Select(h => h.IDXiake).ToArray() : new[] { 101 },
                    IconInfo = e.Player != null ? IconOf(e.Player) : new HeadIconInfo { Name = e.Name, Level = 1 },
                }).Where(x => x.PlayerName != p.Name).ToArray(),
            };
        }

        private void RaceList(PlayerState p, ProtoRespon r)
        {
            r.PVPRaceListInfo = RaceInfo(p);
        }

        /// <summary>1045: one attempt against another of the field; the greater power wins RaceWin points, a loss costs RaceLoss.</summary>
        private void RaceFight(PlayerState p, PVPRaceStartRequest req, ProtoRespon r)
        {
            var target = RaceField(p).FirstOrDefault(e => req != null && e.Name == req.TargetPlayer && e.Player != p);
            if (target.Name == null) { Error(r, "No race player " + (req == null ? "" : req.TargetPlayer)); return; }
            if (p.RaceTimesLeft <= 0) { Error(r, "No race attempts left today"); return; }
            p.RaceTimesLeft--;
            bool win = p.AtkNums >= target.Power;
            p.RaceScore = Math.Max(0, p.RaceScore + (win ? ServerState.RaceWin : -ServerState.RaceLoss));
            r.PVPRaceResultInfo = new PVPRaceResult { BattleDataInfo = new BattleData() };
            Notice(r, (win ? "Won against " : "Lost to ") + target.Name + ": score " + p.RaceScore);
        }

        /// <summary>1037 kind 9: one more race attempt for RaceBuyPrice gold, RaceBuysPerDay times a day.</summary>
        private void RaceBuy(PlayerState p, CleanCDRequest req, ProtoRespon r)
        {
            if (p.RaceBuysLeft <= 0) { Error(r, "No more race attempts can be bought today"); return; }
            if (p.Gold < ServerState.RaceBuyPrice) { Error(r, "Not enough gold: an attempt costs " + ServerState.RaceBuyPrice + ", you have " + p.Gold); return; }
            p.Gold -= ServerState.RaceBuyPrice;
            p.RaceBuysLeft--;
            p.RaceTimesLeft++;
            r.PlayerInfo = PlayerInfoOf(p);
            r.PVPRaceListInfo = RaceInfo(p);
        }
    }
}
