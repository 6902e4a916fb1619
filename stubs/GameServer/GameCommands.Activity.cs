// Stand-in for the game's servers: the activities: function list (1128) and the lucky player (1110, list 1111).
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
            r.LuckyPlayerListRespon = new LuckyPlayerList { Title = "Lucky players " + DateTime.Today.ToString("yyyy-MM-dd"), playerName = LuckyOf(p).Select(o => o.Name + " (" + o.Heroes.Count + ")").ToArray() };
        }

        private System.Collections.Generic.IEnumerable<PlayerState> LuckyOf(PlayerState p)
        {
            return state.Players.Values.Where(o => o.ServerId == p.ServerId).OrderByDescending(o => o.Heroes.Count).ThenBy(o => o.PlayerId).Take(LuckyCount);
        }
    }
}
