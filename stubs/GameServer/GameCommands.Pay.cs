// Stand-in for the game's servers: pay and recharge (1117 list, 1123 order, 1136 result notice, 1112 verify, 1174 today's limited offers) — always unpaid, no gold is ever credited.
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        private static readonly int[] VipGold = { 0, 60, 300, 1000, 2000, 5000, 10000, 20000, 50000, 100000 };
        private static readonly int[][] PayGoods =
        {
            // id, price in cents, gold, bonus gold
            new[] { 1, 600, 60, 0 }, new[] { 2, 3000, 300, 30 }, new[] { 3, 9800, 980, 120 },
            new[] { 4, 19800, 1980, 300 }, new[] { 5, 32800, 3280, 600 }, new[] { 6, 64800, 6480, 1500 },
        };

        /// <summary>1117: the recharge offers and the VIP progress (gold recharged so far / next VIP step). Nothing here is bought.</summary>
        private void PayList(PlayerState p, PayListInfoRequest req, ProtoRespon r)
        {
            int next = VipGold.FirstOrDefault(g => g > p.GoldRecord);
            r.PayListInfoRespon = new PayListInfo
            {
                CurrGoldNum = p.GoldRecord,
                MaxGoldNum = next > 0 ? next : VipGold[VipGold.Length - 1],
                PayList = PayGoods.Select(g => new PayGoodsInfo
                {
                    ID = g[0], GoodsID = "local.gold." + g[2], IconID = g[0], PriceRMB = g[1], GoldNums = g[2], PresentGoldNums = g[3],
                    LiftBuyTimes = 0, IsBuy = false,
                }).ToArray(),
            };
        }

        /// <summary>1123: opens an unpaid order for one offer (DES JSON in and out). No payment channel exists here: the order stays unpaid.</summary>
        private void Recharge(PlayerState p, ClientRechargeRequest req, ProtoRespon r)
        {
            ClientRechargeData data = req == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<ClientRechargeData>(Util.DESDecrypt(req.encryptionJson, Util.DECKey));
            int[] goods = data == null ? null : PayGoods.FirstOrDefault(g => "local.gold." + g[2] == data.GoodsID);
            if (goods == null) { Error(r, "No such offer: " + (data == null ? "?" : data.GoodsID)); return; }
            string orderId = p.PlayerId + "-" + (p.PayOrders.Count + 1);
            p.PayOrders[orderId] = "unpaid";
            ClientRechargeBackData back = new ClientRechargeBackData
            {
                orderId = orderId, productKey = data.GoodsID, productName = goods[2] + " gold", price = (goods[1] / 100f).ToString("0.00"),
                originalPrice = (goods[1] / 100f).ToString("0.00"), count = 1, payDes = goods[2] + "+" + goods[3] + " gold", orderNumber = orderId,
                accessKey = string.Empty, GameName = string.Empty, ywId = string.Empty, sign = string.Empty,
            };
            r.ClientRechargeRespon = new ClientRecharge { backJson = Util.DESEncrypt(Newtonsoft.Json.JsonConvert.SerializeObject(back), Util.DECKey) };
        }

        /// <summary>1136: the client's pay result for an order is recorded; nothing is credited.</summary>
        private void PayResultNotice(PlayerState p, PayResultsNoticeRequest req, ProtoRespon r)
        {
            if (req == null || req.orderId == null || !p.PayOrders.ContainsKey(req.orderId)) { Error(r, "No such order"); return; }
            p.PayOrders[req.orderId] = "unpaid (" + (string.IsNullOrEmpty(req.payResult) ? "no result" : req.payResult) + ")";
        }

        /// <summary>1112: every order is unpaid: IsOk false, no gold.</summary>
        private void PayVerify(PlayerState p, PayOrderVerifyRequest req, ProtoRespon r)
        {
            r.PayOrderVerifyRespon = new PayOrderVerify { IsOk = false, GoldNumsGet = 0, MsgRet = "unpaid", sCodeNo = string.Empty };
            Error(r, "The order is not paid: no gold was credited");
        }
    
        // Today's limited pay offers: title and the gifts that come with the pay (item id, count).
        private static readonly Tuple<string, int[][]>[] DailyPayOffers =
        {
            Tuple.Create("Pay 6 today", new[] { new[] { 705, 5 }, new[] { 707, 2 } }),
            Tuple.Create("Pay 30 today", new[] { new[] { 708, 3 }, new[] { 7000002, 10 }, new[] { 706, 5 } }),
        };

        /// <summary>1174: today's limited pay offers with their gifts; as nothing is ever paid here, every offer still shows its pay button.</summary>
        private void DailyPayList(PlayerState p, ProtoRespon r)
        {
            r.DailyPayListRespon = new DailyPayList
            {
                ListDailyPay = DailyPayOffers.Select(o => new DailyPayListItem
                {
                    isShowPayButton = true, Title = o.Item1,
                    ItemList = o.Item2.Select(g => new ItemGiftsInfo { IDBaseItem = g[0], Nums = g[1], IsBagItem = true }).ToArray(),
                }).ToArray(),
            };
        }
}
}
