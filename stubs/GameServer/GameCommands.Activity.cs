// Stand-in for the game's servers: the activities: function list (1128), the lucky player (1110, list 1111) the cornucopia (1183 open, 1184 put in gold) the treasure hunt (1051, activity 7) and the fortune (1055, its rewards table 1069).
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        private const int NewPlayerDays = 7, LuckyCount = 10;
        // Activity functions open to a new role for its first NewPlayerDays days (ProbValue: days left).
        private static readonly int[] NewPlayerFunctions = { 1, 2, 3, 5, 6 };

        /// <summary>1128: the activity functions open to this role, with the days each has left.</summary>
        private void FunctionList(PlayerState p, ProtoRespon r)
        {
            int left = NewPlayerDays - (int)(DateTime.Today - p.Created.ToLocalTime().Date).TotalDays;
            r.HDFunctionListRespon = new HDFunctionListInfo
            {
                FuctionList = left <= 0 ? new HDFunctionInfo[0] : NewPlayerFunctions.Select(id => new HDFunctionInfo { IDFucntion = id, ProbValue = left.ToString() }).ToArray(),
            };
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1110: the lucky player activity: the roles of this server with the most heroes win today.</summary>
        private void LuckyPlayer(PlayerState p, HDLuckyPlayerRequest req, ProtoRespon r)
        {
            int rank = LuckyOf(p).ToList().IndexOf(p) + 1;
            r.HDLuckyPlayerRespon = new HDLuckyPlayer
            {
                rewardsList = new ItemGiftsList(),
                Desc = "The " + LuckyCount + " roles with the most heroes win. You have " + p.Heroes.Count + " heroes" + (rank > 0 ? ", rank " + rank : ", not ranked"),
                TimeDesc = "Ends " + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm"),
            };
        }

        /// <summary>1111: the names of today's lucky players on this server.</summary>
        private void LuckyPlayerList(PlayerState p, HDLuckyPlayerListRequest req, ProtoRespon r)
        {
            r.LuckyPlayerListRespon = new LuckyPlayerList { Title = "Lucky players " + DateTime.Today.ToString("yyyy-MM-dd") + ": most heroes", playerName = LuckyOf(p).Select(o => o.Name).ToArray() };
        }

        private System.Collections.Generic.IEnumerable<PlayerState> LuckyOf(PlayerState p)
        {
            return state.Players.Values.Where(o => o.ServerId == p.ServerId).OrderByDescending(o => o.Heroes.Count).ThenBy(o => o.PlayerId).Take(LuckyCount);
        }
    
        // Cornucopia levels: gold put in, VIP level needed, smallest and largest gold back.
        private static readonly int[][] CornucopiaLevels =
        {
            new[] { 50, 0, 60, 100 }, new[] { 100, 0, 120, 200 }, new[] { 200, 1, 240, 400 }, new[] { 500, 2, 600, 1000 }, new[] { 1000, 3, 1200, 2000 },
        };

        public static bool CornucopiaOpen(PlayerState p)
        {
            return p.CornucopiaLevel < CornucopiaLevels.Length && (DateTime.Today - p.Created.ToLocalTime().Date).TotalDays < NewPlayerDays;
        }

        private static Cornucopia CornucopiaOf(PlayerState p, int reward)
        {
            int[] level = p.CornucopiaLevel < CornucopiaLevels.Length ? CornucopiaLevels[p.CornucopiaLevel] : null;
            return new Cornucopia
            {
                TimeLift = CornucopiaOpen(p) ? (long)(p.Created.ToLocalTime().Date.AddDays(NewPlayerDays) - DateTime.Now).TotalSeconds : 0,
                NeedGold = level != null ? level[0] : 0, NeedVipLevel = level != null ? level[1] : 0, RewardGold = reward,
                LableLevel = level != null ? "Level " + (p.CornucopiaLevel + 1) + "/" + CornucopiaLevels.Length : "All levels done",
                LableLevelInfo = level != null ? "Put in " + level[0] + " gold, get " + level[2] + "-" + level[3] + " gold back" : string.Empty,
            };
        }

        /// <summary>1183: the cornucopia's current level.</summary>
        private void CornucopiaOpenInfo(PlayerState p, ProtoRespon r)
        {
            r.CornucopiaRespon = CornucopiaOf(p, 0);
        }

        /// <summary>1184: puts the level's gold in and gives a random amount back; the VIP level and the gold are checked.</summary>
        private void CornucopiaGet(PlayerState p, ProtoRespon r)
        {
            if (!CornucopiaOpen(p)) { Error(r, "The cornucopia is closed"); return; }
            int[] level = CornucopiaLevels[p.CornucopiaLevel];
            if (p.VipLevel < level[1]) { Error(r, "This level needs VIP " + level[1]); return; }
            if (p.Gold < level[0]) { Error(r, "Not enough gold: this level needs " + level[0] + ", you have " + p.Gold); return; }
            int reward = state.Rng.Next(level[2], level[3] + 1);
            p.Gold += reward - level[0];
            p.CornucopiaLevel++;
            r.CornucopiaRespon = CornucopiaOf(p, reward);
            r.PlayerInfo = PlayerInfoOf(p);
        }
    
        private const int FindFreePerDay = 1, FindGoldPerDay = 10, FindPrice = 20;
        // Treasure hunt finds: bag item and count.
        private static readonly int[][] FindPool = { new[] { 705, 1 }, new[] { 706, 1 }, new[] { 707, 1 }, new[] { 708, 1 }, new[] { 7000002, 3 } };

        /// <summary>1051: starts an activity: 4 eat buns, 10 adventure, 2 tower trial (GameCommands.Timed.cs); activity 7 is the treasure hunt (ProbValue "0" state, "1" one search, "5" five).</summary>
        private void HuoDongStart(PlayerState p, HuoDongStartRequest req, ProtoRespon r)
        {
            if (req == null) return;
            if (req.IDHuoDong == 4) { ChiBaoZiEat(p, r); return; }
            if (req.IDHuoDong == 10) { Adventure(p, req.ProbValue, r); return; }
            if (req.IDHuoDong == 2) { TowerStart(p, req.ProbValue, r); return; }
            if (req.IDHuoDong != 7) return;
            int times = req.ProbValue == "5" ? 5 : req.ProbValue == "1" ? 1 : 0;
            if (times > 0)
            {
                bool free = times == 1 && p.FindFreeLeft > 0;
                if (!free && p.FindGoldLeft < times) { Error(r, "Only " + p.FindGoldLeft + " searches left today"); return; }
                if (!free && p.Gold < FindPrice * times) { Error(r, "Not enough gold: " + times + " searches cost " + FindPrice * times + ", you have " + p.Gold); return; }
                if (free) p.FindFreeLeft--; else { p.FindGoldLeft -= times; p.Gold -= FindPrice * times; }
                string found = string.Empty;
                for (int i = 0; i < times; i++)
                {
                    int[] f = FindPool[state.Rng.Next(FindPool.Length)];
                    ServerState.AddToBag(p, f[0], f[1]);
                    found += (i > 0 ? ", " : string.Empty) + state.ItemName(f[0]) + " x" + f[1];
                }
                Notice(r, "Found " + found);
                r.PlayerInfo = PlayerInfoOf(p);
                r.BagItem = BagItemsOf(p);
            }
            r.FindTreasureRespon = new FindTreasureInfo
            {
                TimeLeftClose = (long)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds, Desc = "Search the mountain for treasure: " + FindFreePerDay + " free search a day, then " + FindPrice + " gold each",
                TimeLeftFree = p.FindFreeLeft, TimeLeftGold = p.FindGoldLeft, PriceGold = FindPrice,
            };
        }
    
        private const int GuaCount = 8, GuaOffered = 5, SuanGuaPerDay = 10, SuanGuaFreePerDay = 3, SuanGuaPrice = 10;
        // Fortune score steps and the gold each gives when reached.
        private static readonly int[] SuanGuaSteps = { 30, 60, 100 }, SuanGuaStepGold = { 20, 50, 100 };

        /// <summary>1055: the fortune: -2 state, -1 draws new offered trigrams (free, then gold), 0..4 takes an offered trigram.
        /// A new trigram scores 10, a known one 2; all eight score 30 more and start again. Each draw or take costs one try.</summary>
        private void SuanGua(PlayerState p, HuoDongSuanGuaRequest req, ProtoRespon r)
        {
            if (p.GuaOffered == null) { p.GuaOffered = new int[GuaOffered]; RollGua(p); }
            int pick = req == null ? -2 : req.IDSeleted, scoreGet = 0;
            bool big = false;
            if (pick >= -1 && p.SuanGuaLeft <= 0) { Error(r, "No fortune tries left today"); return; }
            if (pick == -1)
            {
                if (p.SuanGuaFreeLeft > 0) p.SuanGuaFreeLeft--;
                else if (p.Gold < SuanGuaPrice) { Error(r, "Not enough gold: a new draw costs " + SuanGuaPrice + ", you have " + p.Gold); return; }
                else p.Gold -= SuanGuaPrice;
                p.SuanGuaLeft--;
                RollGua(p);
            }
            else if (pick >= 0)
            {
                if (pick >= GuaOffered) { Error(r, "No such trigram"); return; }
                int gua = p.GuaOffered[pick];
                scoreGet = p.GuaActive[gua - 1] ? 2 : 10;
                p.GuaActive[gua - 1] = true;
                p.GuaOffered[pick] = state.Rng.Next(1, GuaCount + 1);
                p.SuanGuaLeft--;
                if (p.GuaActive.All(a => a)) { big = true; scoreGet += 30; Array.Clear(p.GuaActive, 0, GuaCount); }
                for (int i = 0; i < SuanGuaSteps.Length; i++)
                    if (p.SuanGuaScore < SuanGuaSteps[i] && p.SuanGuaScore + scoreGet >= SuanGuaSteps[i]) { p.Gold += SuanGuaStepGold[i]; Notice(r, "Fortune score " + SuanGuaSteps[i] + " reached: " + SuanGuaStepGold[i] + " gold"); }
                p.SuanGuaScore += scoreGet;
            }
            r.HDSuanGua = new HDSuanGuaInfo
            {
                GuaList = Enumerable.Range(1, GuaCount).Select(id => new MSuanGuaItemInfo { ID = id, IsActive = p.GuaActive[id - 1] }).ToArray(),
                IDSeletedList = p.GuaOffered.ToArray(), IsBigScore = big, ScoreGet = scoreGet, ScoreCurrent = p.SuanGuaScore,
                ScoreMax = SuanGuaSteps[SuanGuaSteps.Length - 1], HaveRewards = SuanGuaSteps.Any(x => p.SuanGuaScore >= x),
                PriceRefresh = SuanGuaPrice, TimesFreeLeft = p.SuanGuaFreeLeft, TimesSuanLeft = p.SuanGuaLeft,
            };
            r.PlayerInfo = PlayerInfoOf(p);
        }

        private void RollGua(PlayerState p)
        {
            for (int i = 0; i < GuaOffered; i++) p.GuaOffered[i] = state.Rng.Next(1, GuaCount + 1);
        }

        /// <summary>1069: the rewards table of an activity; type 3 is the fortune's score steps.</summary>
        private void RewardsDetail(PlayerState p, RewardsInfoDetailRequest req, ProtoRespon r)
        {
            if (req == null || req.TypeID != 3) return;
            r.HDRewardsDetailRespon = new HuoDongRewardsDetailInfo
            {
                Title = "Fortune rewards", Desc = "Take trigrams to score; each step reached gives gold once",
                Score = SuanGuaSteps, Rewards = SuanGuaStepGold, ScoreTitle = "Score ", RewardsTitle = "Gold ",
            };
        }
    }
}
