// Stand-in for the game's servers: equipment taken off (1017), refined (1021) and made from fragments (1023); heroes made from souls (1011).
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>The TeamPosUpdateRequir.ActUpdate MUIEquipAtrribute sends to take a piece off.</summary>
        public const int TakeOffAct = 2;

        /// <summary>1017: ActUpdate 2 takes the named piece (AddEquip) off whoever wears it; the team's stats follow.</summary>
        private void TeamUpdate(PlayerState p, TeamPosUpdateRequir req, ProtoRespon r)
        {
            if (req == null || req.ActUpdate != TakeOffAct || req.AddEquip == null) { Error(r, "Only taking equipment off is done here"); return; }
            MEquipInfo e = p.Equips.FirstOrDefault(x => x.UUID == req.AddEquip.UUID);
            if (e == null) { Error(r, "That equipment is not in your bag"); return; }
            if (e.PosID <= 0) { Error(r, "That equipment is not worn"); return; }
            e.PosID = 0;
            r.PosList = PosListOf(p);
            r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            Notice(r, "Took off equipment " + e.IDEquip);
        }

        /// <summary>
        /// 1021: refines a piece Nums times at TypeXiLian 0 (stones), 1 (stones and silver) or 2 (stones and gold);
        /// each time adds 1 + TypeXiLian to every refined stat and 1 to its luck.
        /// </summary>
        private void EquipXiLian(PlayerState p, EquipXiLianRequest req, ProtoRespon r)
        {
            if (req == null || req.TargetXiLian == null || req.TypeXiLian < 0 || req.TypeXiLian > 2 || req.Nums <= 0) { Error(r, "Malformed refine request"); return; }
            MEquipInfo e = p.Equips.FirstOrDefault(x => x.UUID == req.TargetXiLian.UUID);
            if (e == null) { Error(r, "That equipment is not in your bag"); return; }
            int stones = ServerState.XiLianStones[req.TypeXiLian] * req.Nums;
            int money = req.TypeXiLian == 1 ? ServerState.XiLianMoney[1] * req.Nums : 0;
            int gold = req.TypeXiLian == 2 ? ServerState.XiLianGold[2] * req.Nums : 0;
            if (p.NumsXiLian < stones) { Error(r, "Not enough refining stones: " + stones + " needed, you have " + p.NumsXiLian); return; }
            if (p.Money < money) { Error(r, "Not enough silver: " + money + " needed, you have " + p.Money); return; }
            if (p.Gold < gold) { Error(r, "Not enough gold: " + gold + " needed, you have " + p.Gold); return; }
            p.NumsXiLian -= stones;
            p.Money -= money;
            p.Gold -= gold;
            int gain = (1 + req.TypeXiLian) * req.Nums;
            for (int i = 0; i < e.PropValueXiLian.Length; i++) e.PropValueXiLian[i] += gain;
            e.LuckyValue += req.Nums;
            r.EquipXiLian = new EquipXiLianRespon { IsSucces = true, UUIDXiLian = e.UUID };
            r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            r.PosList = PosListOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1023: makes a piece from its fragments (ServerState.EquipChips) when there are enough and the bag has room.</summary>
        private void EquipMake(PlayerState p, EquipMakeRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed make request"); return; }
            int chip = ServerState.EquipChips.FirstOrDefault(kv => kv.Value == req.IDEquip).Key;
            if (chip == 0) { Error(r, "Equipment " + req.IDEquip + " is not made from fragments"); return; }
            int have;
            p.EquipShards.TryGetValue(chip, out have);
            if (have < ServerState.EquipChipsNeeded) { Error(r, "Not enough fragments: " + have + "/" + ServerState.EquipChipsNeeded); return; }
            if (p.Equips.Count >= p.BagMaxEquip) { Error(r, "The equipment bag is full"); return; }
            if (have == ServerState.EquipChipsNeeded) p.EquipShards.Remove(chip); else p.EquipShards[chip] = have - ServerState.EquipChipsNeeded;
            p.Equips.Add(ServerState.NewEquip(p, req.IDEquip));
            r.BagEquip = new MBagEquip { BagMaxEquip = p.BagMaxEquip, EquipList = p.Equips.ToArray() };
            r.SuiPianEquip = p.EquipShards.Select(kv => new MEquipSuiPian { SuiPianID = kv.Key, Nums = kv.Value }).ToArray();
            Notice(r, "Made equipment " + req.IDEquip + " from " + ServerState.EquipChipsNeeded + " fragments");
        }

        /// <summary>1011: makes a hero from SoulsPerHero of its souls (ServerState.SoulOf) when the hero bag has room.</summary>
        private void XiaKeMake(PlayerState p, XiaKeMakeRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed make request"); return; }
            int soul = ServerState.SoulOf(req.IDXiaKe), have;
            p.HeroShards.TryGetValue(soul, out have);
            if (have < ServerState.SoulsPerHero) { Error(r, "Not enough souls: " + have + "/" + ServerState.SoulsPerHero); return; }
            if (p.Heroes.Count >= p.BagMaxXiake) { Error(r, "The hero bag is full"); return; }
            if (have == ServerState.SoulsPerHero) p.HeroShards.Remove(soul); else p.HeroShards[soul] = have - ServerState.SoulsPerHero;
            p.Heroes.Add(new MXiaKeInfo { UUID = p.NewUuid(), IDXiake = req.IDXiaKe, Level = 1, ExpMax = 100, AtkNumsShow = 80, PropValueCurrent = new[] { 80, 45, 35, 400 } });
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
            r.XiaLingList = p.HeroShards.Select(kv => new MXiaLingInfo { SuiPianID = kv.Key, Nums = kv.Value }).ToArray();
            Notice(r, "Hero " + req.IDXiaKe + " joined from " + ServerState.SoulsPerHero + " souls");
        }
    }
}
