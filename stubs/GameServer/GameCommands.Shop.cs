// Stand-in for the game's servers: the hero recruit shop (1033, its slots sent with the player data) the soul-jade shop (1038 list, 1039 buy, 1037 kind 2 refresh) the VIP shop (1178) and the prestige exchange (1058 list, 1059 exchange).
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
        private static readonly int[] RecruitPool = { 104, 105, 106, 107 };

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

        // Soul-jade shelf: goods id, bag item, count, price in soul jade; a refresh draws ShelfSize of them.
        private static readonly int[][] HunYuPool =
        {
            new[] { 1, 705, 2, 30 }, new[] { 2, 706, 2, 30 }, new[] { 3, 707, 1, 20 },
            new[] { 4, 708, 1, 40 }, new[] { 5, 7000002, 5, 25 }, new[] { 6, 7000019, 3, 15 },
        };
        private const int ShelfSize = 4, HunYuRefreshGold = 20;

        private void RollHunYuShelf(PlayerState p)
        {
            p.HunYuGoods.Clear();
            foreach (int[] g in HunYuPool.OrderBy(x => state.Rng.Next()).Take(ShelfSize))
                p.HunYuGoods.Add(new HunYuGood { Index = p.HunYuGoods.Count, GoodsID = g[0], IDItem = g[1], Nums = g[2], Price = g[3], Left = 1 });
        }

        /// <summary>1038: the soul-jade shelf (drawn on first look) with the refreshes left.</summary>
        private void HunYuShop(PlayerState p, ProtoRespon r)
        {
            if (p.HunYuGoods.Count == 0) RollHunYuShelf(p);
            r.ShopHunyu = new ShopHunYuInfo
            {
                NumsFree = p.HunYuFreeRefresh, NumsLeftGold = p.HunYuGoldRefresh, GoldPrice = HunYuRefreshGold,
                TimesFreeNumsAdd = 0, PriceItemRefresh = new ItemCurrency { IDItem = ProtoItem.ItemBaseInfo.IDGold, Nums = HunYuRefreshGold },
                ItemList = p.HunYuGoods.Select(g => new MItemHunYuInfo
                {
                    Index = g.Index, GoodsID = g.GoodsID, IDItem = g.IDItem, Nums = g.Nums, NumsBuyLeft = g.Left,
                    PriceItem = new ItemCurrency { IDItem = ProtoItem.ItemBaseInfo.IDXiaHun, Nums = g.Price },
                }).ToArray(),
            };
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1039: buys one good of the shelf for soul jade; sold out or too little soul jade changes nothing.</summary>
        private void HunYuBuy(PlayerState p, HunYuBuyRequest req, ProtoRespon r)
        {
            HunYuGood g = req == null ? null : p.HunYuGoods.FirstOrDefault(x => x.Index == req.IndexGoods && x.GoodsID == req.IDGoods);
            if (g == null) { Error(r, "This good is no longer on the shelf"); return; }
            if (g.Left <= 0) { Error(r, state.ItemName(g.IDItem) + " is sold out"); return; }
            if (p.HunYu < g.Price) { Error(r, "Not enough soul jade: " + state.ItemName(g.IDItem) + " costs " + g.Price + ", you have " + p.HunYu); return; }
            p.HunYu -= g.Price;
            g.Left--;
            ServerState.AddToBag(p, g.IDItem, g.Nums);
            r.BagItem = BagItemsOf(p);
            HunYuShop(p, r);
        }

        /// <summary>1037 kind 2 (ShopHunYu): draws a new soul-jade shelf, free while free refreshes last, then for gold.</summary>
        private void HunYuRefresh(PlayerState p, CleanCDRequest req, ProtoRespon r)
        {
            if (p.HunYuFreeRefresh > 0) p.HunYuFreeRefresh--;
            else if (p.HunYuGoldRefresh <= 0) { Error(r, "No refreshes left today"); return; }
            else if (p.Gold < HunYuRefreshGold) { Error(r, "Not enough gold: a refresh costs " + HunYuRefreshGold + ", you have " + p.Gold); return; }
            else { p.Gold -= HunYuRefreshGold; p.HunYuGoldRefresh--; }
            RollHunYuShelf(p);
            HunYuShop(p, r);
        }
    
        // VIP shop goods: id, bag item, count, gold price, VIP level needed, buys a day.
        private static readonly int[][] VipGoods =
        {
            new[] { 1, 705, 5, 80, 0, 2 }, new[] { 2, 708, 3, 100, 0, 1 }, new[] { 3, 707, 10, 150, 1, 1 }, new[] { 4, 801, 2, 200, 3, 1 },
        };

        /// <summary>1178: ItemId -1 lists the VIP goods; a goods id buys it once for gold (VIP level, buys left and gold checked).</summary>
        private void VipShop(PlayerState p, VIPShopGoodsListRequest req, ProtoRespon r)
        {
            int[] g = req == null ? null : VipGoods.FirstOrDefault(x => x[0] == req.ItemId);
            if (g != null)
            {
                int bought;
                p.VipBoughtToday.TryGetValue(g[0], out bought);
                if (p.VipLevel < g[4]) { Error(r, "This good needs VIP " + g[4]); return; }
                if (bought >= g[5]) { Error(r, "Sold out today"); return; }
                if (p.Gold < g[3]) { Error(r, "Not enough gold: " + state.ItemName(g[1]) + " costs " + g[3] + ", you have " + p.Gold); return; }
                p.Gold -= g[3];
                p.VipBoughtToday[g[0]] = bought + 1;
                ServerState.AddToBag(p, g[1], g[2]);
                r.PlayerInfo = PlayerInfoOf(p);
                r.BagItem = BagItemsOf(p);
                r.BagLipin = BagLipinOf(p);
                Notice(r, "Bought " + state.ItemName(g[1]) + " x" + g[2] + " for " + g[3] + " gold");
            }
            r.VIPShopGoodsListRespon = new VIPShopGoodsList
            {
                ItemList = VipGoods.Select(x =>
                {
                    int n;
                    p.VipBoughtToday.TryGetValue(x[0], out n);
                    return new VIPShopGoodsItem { ID = x[0], IDItem = x[1], Num = x[2], Price = x[3], NeedVipLevel = x[4], NumsBuyLeft = x[5] - n };
                }).ToArray(),
            };
        }

        // Prestige exchange goods: goods id, item, count, prestige price.
        private static readonly int[][] ShengWangGoods = { new[] { 1, 705, 2, 30 }, new[] { 2, 707, 1, 20 }, new[] { 3, 708, 2, 80 } };

        private static ShengWangGoodsListInfo ShengWangListOf(PlayerState p)
        {
            return new ShengWangGoodsListInfo
            {
                GoodsList = ShengWangGoods.Select(g => new ShengWangGoodsInfo { ID = g[0], IDItem = g[1], Nums = g[2], Price = g[3], Desc = g[3] + " prestige", IsCanBuy = p.ShengWang >= g[3] }).ToArray(),
            };
        }

        /// <summary>1058: the exchange goods of a list; list 1 is the prestige exchange (the only one the client opens).</summary>
        private void ShengWangShop(PlayerState p, PVPGiftsEXListRequest req, ProtoRespon r)
        {
            if (req == null || req.ListType != 1) { Error(r, "No such exchange list"); return; }
            r.ShenWangGoodsListRespon = ShengWangListOf(p);
        }

        /// <summary>1059: exchanges prestige for a good (the prestige is checked).</summary>
        private void ShengWangBuy(PlayerState p, ItemShengWangEXRequest req, ProtoRespon r)
        {
            int[] g = req == null || req.GoodsType != 1 ? null : ShengWangGoods.FirstOrDefault(x => x[0] == req.IDGoods);
            if (g == null) { Error(r, "No such exchange good"); return; }
            if (p.ShengWang < g[3]) { Error(r, "Not enough prestige: " + state.ItemName(g[1]) + " x" + g[2] + " costs " + g[3] + ", you have " + p.ShengWang); return; }
            p.ShengWang -= g[3];
            ServerState.AddToBag(p, g[1], g[2]);
            Notice(r, "Exchanged " + g[3] + " prestige for " + state.ItemName(g[1]) + " x" + g[2]);
            r.ShenWangGoodsListRespon = ShengWangListOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
            r.BagItem = BagItemsOf(p);
        }
    }
}
