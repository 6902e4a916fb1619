// Stand-in for the game's servers: notices (1077) and gift codes (1109).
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
    }
}
