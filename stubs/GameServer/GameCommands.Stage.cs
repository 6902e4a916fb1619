// Stand-in for the game's servers: PVE stages: the chapters (1034), a chapter's stage list (1035), fight or sweep (1008) and cool-downs (1037).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>1034: the open chapters; the first is always open, the next once the last stage before it is passed.</summary>
        private void ChaptList(PlayerState p, ProtoRespon r)
        {
            r.CharClientInfo = Enumerable.Range(1, ServerState.Chapters).Where(c => ChapterOpen(p, c))
                .Select(c => new ChapterClientInfo { CInfo = new ChapterInfo { ID = c } }).ToArray();
        }

        private static bool ChapterOpen(PlayerState p, int chapt)
        {
            StageProgress last;
            return chapt == 1 || (p.Stages.TryGetValue((chapt - 1) * ServerState.StagesPerChapter, out last) && last.Diff > 0);
        }

        /// <summary>1035: the chapter's open stages; the first stage is always open, the next once one before it is passed.</summary>
        private void StageList(PlayerState p, StageListRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed stage list request"); return; }
            if (req.IDChapt < 1 || req.IDChapt > ServerState.Chapters || !ChapterOpen(p, req.IDChapt)) { Error(r, "Chapter " + req.IDChapt + " is not open"); return; }
            r.PVEStageList = new[] { ChapterOf(p, req.IDChapt) };
        }

        private static PVEStagetList ChapterOf(PlayerState p, int chapt)
        {
            List<PveStageInfo> list = new List<PveStageInfo>();
            for (int n = 1; n <= ServerState.StagesPerChapter; n++)
            {
                int id = (chapt - 1) * ServerState.StagesPerChapter + n;
                StageProgress st;
                if (!p.Stages.TryGetValue(id, out st))
                {
                    StageProgress before;
                    if (n > 1 && !(p.Stages.TryGetValue(id - 1, out before) && before.Diff > 0)) break;
                    p.Stages[id] = st = new StageProgress();
                }
                list.Add(new PveStageInfo
                {
                    StageID = id, Diff = st.Diff, TimesLeft = st.TimesLeft, TimesFinish = st.TimesLeft,
                    NumsBuyLeftPrice = ServerState.StageRefreshPrice * (st.Buys + 1), IsFirst = st.Diff == 0,
                });
            }
            return new PVEStagetList { ChaptID = chapt, StageList = list.ToArray() };
        }

        // The enemy team's attack power and the rewards of a stage's difficulty (as lvlist-N shows them).
        private static int StagePower(int id, int diff) { return 100 + 50 * (id - 1) + 100 * diff; }
        private static int StageMoney(int id, int diff) { return 100 * id * (diff + 1); }
        private static int StageExp(int id, int diff) { return 20 * id * (diff + 1); }
        private static int ChapterOfStage(int id) { return (id - 1) / ServerState.StagesPerChapter + 1; }

        /// <summary>
        /// 1008: fights a stage once, or sweeps it Nums times (only a difficulty already passed, not
        /// while the sweep cools down). A fight is won when the team's attack power reaches the
        /// stage's; each won run costs StageTili energy and an attempt and gives silver and hero
        /// experience. A first win of a difficulty opens the next one and, for the first, the next stage.
        /// </summary>
        private void StageFight(PlayerState p, PVEStageStartRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed stage request"); return; }
            StageProgress st;
            if (!p.Stages.TryGetValue(req.LevelID, out st)) { Error(r, "Stage " + req.LevelID + " is not open"); return; }
            if (req.LevelDiff < 0 || req.LevelDiff >= ServerState.StageDiffs || req.LevelDiff > st.Diff) { Error(r, "This difficulty is not open"); return; }
            int nums = Math.Max(1, req.Nums);
            if (req.IsQuickFinish)
            {
                if (req.LevelDiff >= st.Diff) { Error(r, "Pass this difficulty before sweeping it"); return; }
                if (p.SweepCdLeft > 0) { Error(r, "Sweeping cools down for " + p.SweepCdLeft + " s"); return; }
            }
            else if (nums != 1) { Error(r, "A fight is one attempt"); return; }
            if (nums > st.TimesLeft) { Error(r, "Only " + st.TimesLeft + " attempts left today"); return; }
            if (p.Tili < ServerState.StageTili * nums) { Error(r, "Not enough energy: needs " + ServerState.StageTili * nums + ", you have " + p.Tili); return; }

            bool win = req.IsQuickFinish || p.AtkNums >= StagePower(req.LevelID, req.LevelDiff);
            r.PveResultInfo = Enumerable.Range(0, nums).Select(i => new PveStageResult { IsWin = win }).ToArray();
            if (win)
            {
                p.Tili -= ServerState.StageTili * nums;
                st.TimesLeft -= nums;
                p.Money += StageMoney(req.LevelID, req.LevelDiff) * nums;
                GainExp(p, StageExp(req.LevelID, req.LevelDiff) * nums, r);
                st.Diff = Math.Max(st.Diff, req.LevelDiff + 1);
                if (req.IsQuickFinish) p.SweepCdUntil = DateTime.UtcNow.AddSeconds(ServerState.SweepCdSeconds);
                Notice(r, (req.IsQuickFinish ? "Swept x" + nums : "Won") + ": silver +" + StageMoney(req.LevelID, req.LevelDiff) * nums + ", hero experience +" + StageExp(req.LevelID, req.LevelDiff) * nums);
            }
            else
            {
                Notice(r, "Defeated: the enemy's attack power is " + StagePower(req.LevelID, req.LevelDiff) + ", your team's " + p.AtkNums);
            }
            r.PlayerInfo = PlayerInfoOf(p);
            r.PVEStageList = new[] { ChapterOf(p, ChapterOfStage(req.LevelID)) };
        }

        /// <summary>
        /// 1037: PVERfreshCD (PropValue: the stage id) buys a stage's attempts back once they are used
        /// up, at a price that grows with each buy today; SweepCD ends the sweep cool-down. Both in gold.
        /// </summary>
        private void StageCD(PlayerState p, CleanCDRequest req, ProtoRespon r)
        {
            StageProgress st = null;
            int price;
            switch (req.IDType)
            {
                case (int)CleanCDRequest.EnumCDCleanKind.PVERfreshCD:
                    int id;
                    if (!int.TryParse(req.PropValue, out id) || !p.Stages.TryGetValue(id, out st)) { Error(r, "Stage " + req.PropValue + " is not open"); return; }
                    if (st.TimesLeft > 0) { Error(r, "The stage still has " + st.TimesLeft + " attempts"); return; }
                    price = ServerState.StageRefreshPrice * (st.Buys + 1);
                    break;
                case (int)CleanCDRequest.EnumCDCleanKind.SweepCD:
                    if (p.SweepCdLeft <= 0) { Error(r, "Sweeping is not cooling down"); return; }
                    price = ServerState.SweepCdPrice;
                    break;
                default: Error(r, "Unknown cool-down kind " + req.IDType); return;
            }
            if (p.Gold < price) { Error(r, "Not enough gold: needs " + price + ", you have " + p.Gold); return; }
            p.Gold -= price;
            if (st != null) { st.TimesLeft = ServerState.StageTimesPerDay; st.Buys++; }
            else p.SweepCdUntil = DateTime.MinValue;
            r.PlayerInfo = PlayerInfoOf(p);
            r.PVEStageList = new[] { ChapterOf(p, st != null ? ChapterOfStage(int.Parse(req.PropValue)) : 1) };
        }
    }
}
