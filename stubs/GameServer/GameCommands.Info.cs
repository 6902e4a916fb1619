// Stand-in for the game's servers: notices (1077), gift codes (1109) and achievements (1125).
using System;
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
    }
}
