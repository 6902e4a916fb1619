// Stand-in for the game's servers: the hero recruit shop (1033), its slots sent with the player data.
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        // Recruit slots: type (BuyType), recruit token item, gold price, heroes drawn; type 4 is the ten-draw of PriceSpec gold.
        private static readonly int[][] RecruitSlots = { new[] { 1, 7000011, 50, 1 }, new[] { 2, 7000012, 150, 1 }, new[] { 3, 7000013, 280, 1 } };
        private const int RecruitSpecPrice = 2600, RecruitSpecDraws = 10;
        private static readonly int[] RecruitPool = { 1000101, 1000102, 1000103, 1000104 };

        public static XiaKeShopList RecruitShopOf(PlayerState p)
        {
            return new XiaKeShopList
            {
                PriceSpec = RecruitSpecPrice,
                ShopList = RecruitSlots.Select(s => new XiaKeShopInfo { ID = s[0], IDItem = s[1], Nums = ServerState.CountInBag(p, s[1]), GoldNeed = s[2] }).ToArray(),
            };
        }

        /// <summary>1033: recruits with the slot's token while the player holds one, else for gold; too little gold changes nothing.</summary>
        private void RecruitHero(PlayerState p, XiakeBuyRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed recruit request"); return; }
            int[] slot = RecruitSlots.FirstOrDefault(s => s[0] == req.BuyType);
            if (slot == null && req.BuyType != 4) { Error(r, "Unknown recruit type " + req.BuyType); return; }
            int draws = slot != null ? slot[3] : RecruitSpecDraws, price = slot != null ? slot[2] : RecruitSpecPrice;
            if (p.Heroes.Count + draws > p.BagMaxXiake) { Error(r, "The hero bag is full (" + p.Heroes.Count + "/" + p.BagMaxXiake + ")"); return; }
            if (slot != null && ServerState.TakeFromBag(p, slot[1], 1)) price = 0;
            else if (p.Gold < price) { Error(r, "Not enough gold: this recruit costs " + price + ", you have " + p.Gold); return; }
            p.Gold -= price;
            int[] got = new int[draws];
            for (int i = 0; i < draws; i++)
            {
                got[i] = RecruitPool[state.Rng.Next(RecruitPool.Length)];
                p.Heroes.Add(new MXiaKeInfo { UUID = p.NewUuid(), IDXiake = got[i], Level = 1, ExpMax = 100, AtkNumsShow = 80, PropValueCurrent = new[] { 80, 45, 35, 400 } });
            }
            r.BuyXiaKeRespon = new XiaKeBuyRespon { IDXiakeList = got };
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            r.PlayerInfo = PlayerInfoOf(p);
            r.BagItem = BagItemsOf(p);
            r.ShopXiakeList = RecruitShopOf(p);
        }
    }
}
