// Stand-in for the game's servers: the tool shop (1131 list, 1032 buy) and item use (1057).
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>1131: the tool shop's goods (BagItem, as the client stores the shop list) with price and today's buys left.</summary>
        private void ShopList(PlayerState p, ProtoRespon r)
        {
            r.BagItem = new MBagItemTools
            {
                ItemList = state.Catalogue.Values.Where(d => d.PriceGold > 0).OrderBy(d => d.Id).Select(d => new MItemToolsInfo
                {
                    IDItem = d.Id, Nums = ServerState.CountInBag(p, d.Id), Price = d.PriceGold, NumsBuyLeft = BuysLeft(p, d),
                }).ToArray(),
            };
        }

        private static int BuysLeft(PlayerState p, ItemDef d)
        {
            int bought;
            p.ShopBoughtToday.TryGetValue(d.Id, out bought);
            return Math.Max(0, d.DailyLimit - bought);
        }

        /// <summary>1032: price x count in gold (ingots); too little gold or no buys left today is an error and changes nothing.</summary>
        private void ItemBuy(PlayerState p, ItemBuyRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed buy request"); return; }
            ItemDef def;
            if (!state.Catalogue.TryGetValue(req.IDItem, out def) || def.PriceGold <= 0) { Error(r, "Item " + req.IDItem + " is not sold here"); return; }
            if (req.Nums <= 0 || req.Nums > 999) { Error(r, "Invalid quantity " + req.Nums); return; }
            int left = BuysLeft(p, def);
            if (req.Nums > left) { Error(r, "You can buy only " + left + " more " + def.Name + " today"); return; }
            long cost = (long)def.PriceGold * req.Nums;
            if (p.Gold < cost) { Error(r, "Not enough gold: " + def.Name + " x" + req.Nums + " costs " + cost + ", you have " + p.Gold); return; }
            p.Gold -= (int)cost;
            int bought;
            p.ShopBoughtToday.TryGetValue(def.Id, out bought);
            p.ShopBoughtToday[def.Id] = bought + req.Nums;
            ServerState.AddToBag(p, def.Id, req.Nums);
            r.PlayerInfo = PlayerInfoOf(p);
            if (ServerState.IsLipin(def.Id)) r.BagLipin = BagLipinOf(p); else r.BagItem = BagItemsOf(p);
            Notice(r, "Bought " + def.Name + " x" + req.Nums + " for " + cost + " gold");
        }

        /// <summary>1057: uses Nums of a bag item (tools or gift boxes) and applies its effect; flowers go to the player ProbValue names.</summary>
        private void ItemUse(PlayerState p, ItemUseRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed use request"); return; }
            int nums = req.Nums <= 0 ? 1 : req.Nums;
            int have = ServerState.CountInBag(p, req.IDItem);
            string name = state.ItemName(req.IDItem);
            if (have < nums) { Error(r, "Not enough " + name + ": you have " + have); return; }
            ItemDef def;
            if (!state.Catalogue.TryGetValue(req.IDItem, out def) || def.Effect == ItemEffect.None) { Error(r, name + " cannot be used from the bag"); return; }
            PlayerState to = null;
            long toId;
            if (def.Effect == ItemEffect.Charm && (!long.TryParse(req.ProbValue, out toId) || (to = state.FindPlayer(toId)) == null || to.ServerId != p.ServerId || to == p))
            {
                Error(r, name + " is given to another player of this server"); return;
            }
            ServerState.TakeFromBag(p, req.IDItem, nums);
            string what;
            switch (def.Effect)
            {
                case ItemEffect.Tili: p.Tili += def.Amount * nums; what = "energy +" + def.Amount * nums; break;
                case ItemEffect.Naili: p.Naili += def.Amount * nums; what = "stamina +" + def.Amount * nums; break;
                case ItemEffect.Money: p.Money += def.Amount * nums; what = "silver +" + def.Amount * nums; break;
                case ItemEffect.ExpXiaKe: GainExp(p, def.Amount * nums, r); what = "hero experience +" + def.Amount * nums; break;
                case ItemEffect.OpenBox:
                    foreach (var c in def.Contents) ServerState.AddToBag(p, c.Key, c.Value * nums);
                    what = string.Join(", ", def.Contents.Select(c => state.ItemName(c.Key) + " x" + c.Value * nums));
                    break;
                case ItemEffect.Charm: to.Charm += def.Amount * nums; what = to.Name + "'s charm +" + def.Amount * nums; break;
                default: what = string.Empty; break;
            }
            r.PlayerInfo = PlayerInfoOf(p);
            r.BagItem = BagItemsOf(p);
            r.BagLipin = BagLipinOf(p);
            Notice(r, "Used " + name + " x" + nums + ": " + what);
        }

        /// <summary>1079: enlarges the hero bag (BagID 2, MMyXiaKeTab) or the equipment bag (3, MEquipTab) by BagAddSlots for BagAddGold gold.</summary>
        private void BagMaxAdd(PlayerState p, BagMaxAddRequest req, ProtoRespon r)
        {
            if (req == null || (req.BagID != 2 && req.BagID != 3)) { Error(r, "Bag " + (req == null ? 0 : req.BagID) + " cannot be enlarged"); return; }
            if (p.Gold < ServerState.BagAddGold) { Error(r, "Not enough gold: enlarging a bag costs " + ServerState.BagAddGold + ", you have " + p.Gold); return; }
            p.Gold -= ServerState.BagAddGold;
            if (req.BagID == 2)
            {
                p.BagMaxXiake += ServerState.BagAddSlots;
                r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            }
            else
            {
                p.BagMaxEquip += ServerState.BagAddSlots;
                r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            }
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1022: sells the named pieces (none may be worn) for their MoneyBack in silver.</summary>
        private void EquipSell(PlayerState p, EquipSellRequest req, ProtoRespon r)
        {
            if (req == null || req.TargetSell == null || req.TargetSell.Length == 0) { Error(r, "Nothing to sell"); return; }
            MEquipInfo[] sold = req.TargetSell.Select(t => p.Equips.FirstOrDefault(e => e.UUID == t.UUID)).ToArray();
            if (sold.Any(e => e == null)) { Error(r, "That equipment is not in your bag"); return; }
            if (sold.Any(e => e.PosID > 0)) { Error(r, "Take the equipment off before selling it"); return; }
            int money = sold.Distinct().Sum(e => e.MoneyBack);
            foreach (MEquipInfo e in sold.Distinct()) p.Equips.Remove(e);
            p.Money += money;
            r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            r.PlayerInfo = PlayerInfoOf(p);
            Notice(r, "Sold " + sold.Distinct().Count() + " equipment for " + money + " silver");
        }

        /// <summary>1012: sells the named heroes (not the main hero, not one in the team) for HeroSellMoneyPerLevel silver a level.</summary>
        private void XiaKeSell(PlayerState p, XiaKeSellRequest req, ProtoRespon r)
        {
            if (req == null || req.SellTarget == null || req.SellTarget.Length == 0) { Error(r, "Nothing to sell"); return; }
            MXiaKeInfo[] sold = req.SellTarget.Select(t => p.Heroes.FirstOrDefault(h => h.UUID == t.UUID)).Distinct().ToArray();
            if (sold.Any(h => h == null)) { Error(r, "That hero is not yours"); return; }
            if (sold.Any(h => h.PosID > 0 || ProtoItem.XiaKeBaseInfo.IsMainPlayer(h.IDXiake))) { Error(r, "Heroes in the team cannot be sold"); return; }
            int money = sold.Sum(h => h.Level * ServerState.HeroSellMoneyPerLevel);
            foreach (MXiaKeInfo h in sold) p.Heroes.Remove(h);
            p.Money += money;
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            r.PlayerInfo = PlayerInfoOf(p);
            Notice(r, "Sold " + sold.Length + " heroes for " + money + " silver");
        }
    }
}
