// Stand-in for the game's servers: the meridians (1054), the collection book (1068), the hero pavilion (1173) and the team's slots (1016).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        /// <summary>
        /// 1054: opens the next point of the meridians (db/jingmai.db: point n costs JingMaiMoney n silver
        /// and n stars); the last point, too little silver or too few stars is an error and changes nothing.
        /// </summary>
        private void JingMaiLevelUp(PlayerState p, ProtoRespon r)
        {
            int next = p.LevelJingMai + 1;
            if (next > ServerState.JingMaiPoints) { Error(r, "All meridian points are open"); return; }
            if (p.LevelStar < next) { Error(r, "Not enough stars: point " + next + " needs " + next + ", you have " + p.LevelStar); return; }
            if (p.Money < ServerState.JingMaiMoney * next) { Error(r, "Not enough silver: point " + next + " needs " + ServerState.JingMaiMoney * next + ", you have " + p.Money); return; }
            p.LevelStar -= next;
            p.Money -= ServerState.JingMaiMoney * next;
            p.LevelJingMai = next;
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1068: one kind of the collection book (1 heroes by school, 2 equipment by slot, 3 treasures by type), by quality, with what the player owns.</summary>
        private void Collection(PlayerState p, CollectInfoRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed collection request"); return; }
            IEnumerable<CollectEntry> book = state.Collection.Where(c => c.Kind == req.TypeIDMain && c.Sub == req.TypeIDSub);
            HashSet<int> owned = new HashSet<int>(req.TypeIDMain == 1 ? p.Heroes.Select(h => h.IDXiake)
                : req.TypeIDMain == 2 ? p.Equips.Select(e => e.IDEquip) : p.Treasures.Select(b => b.IDBaowu));
            r.CollectInfoRespon = new CollectInfo
            {
                ListCollection = book.GroupBy(c => c.Quality).OrderBy(g => g.Key).Select(g => new CollectionList
                {
                    Quality = g.Key,
                    IDList = g.Select(c => c.Id).ToArray(),
                    IDGetList = g.Select(c => c.Id).Where(owned.Contains).ToArray(),
                }).ToArray(),
            };
        }

        /// <summary>
        /// 1173: the hero pavilion's groups of one type (HeroPavID 0), or claims group HeroPavID's reward
        /// once the player owns all its heroes; the reply lists the type's groups (RewardState 0 unfinished,
        /// 1 to claim, 2 claimed).
        /// </summary>
        private void HeroPavilion(PlayerState p, HeroPavilionListRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed hero pavilion request"); return; }
            if (req.HeroPavID != 0)
            {
                PavilionGroup g = state.Pavilion.FirstOrDefault(x => x.Id == req.HeroPavID);
                if (g == null) { Error(r, "Hero pavilion group " + req.HeroPavID + " does not exist"); return; }
                int st = PavilionState(p, g);
                if (st == 2) { Error(r, "The reward of " + g.Title + " is already claimed"); return; }
                if (st == 0) { Error(r, "Gather all heroes of " + g.Title + " first"); return; }
                p.PavilionTaken.Add(g.Id);
                ServerState.AddToBag(p, g.RewardItem, g.RewardNums);
                r.BagItem = BagItemsOf(p);
                Notice(r, "Claimed " + state.ItemName(g.RewardItem) + " x" + g.RewardNums);
            }
            HashSet<int> owned = new HashSet<int>(p.Heroes.Select(h => h.IDXiake));
            r.HeroPavilionListRespon = new HeroPavilionList
            {
                HeroPavList = state.Pavilion.Where(g => g.Type == req.Type).Select(g => new HeroPavilionItem
                {
                    HeroPavID = g.Id, Title = g.Title, Info = g.Info, RewardState = PavilionState(p, g),
                    XiaKeInfoList = g.Heroes.Select(h => new HeroStatus { HeroID = h, Status = owned.Contains(h) }).ToArray(),
                    ItemList = new[] { new ItemGiftsInfo { IDBaseItem = g.RewardItem, Nums = g.RewardNums, IsBagItem = true } },
                }).ToArray(),
            };
        }

        /// <summary>
        /// 1016: the team formation's drag and drop: the hero of slot PosBase moves to slot PosTareget, and
        /// the hero there (if any) to PosBase; equipment stays with its slot. An empty or unknown slot is an error.
        /// </summary>
        private void TeamChange(PlayerState p, TeamPosChangeRequir req, ProtoRespon r)
        {
            if (req == null || req.PosBase == null || req.PosTareget == null) { Error(r, "Malformed team change request"); return; }
            FormationSlot from = p.Formation.FirstOrDefault(f => f.PosID == req.PosBase.PosID);
            FormationSlot to = p.Formation.FirstOrDefault(f => f.PosID == req.PosTareget.PosID);
            if (from == null || to == null || from == to) { Error(r, "No such team slot"); return; }
            if (from.HeroUuid == 0) { Error(r, "Slot " + from.PosID + " has no hero"); return; }
            long moved = from.HeroUuid;
            from.HeroUuid = to.HeroUuid;
            to.HeroUuid = moved;
            foreach (MXiaKeInfo h in p.Heroes)
            {
                if (h.UUID == from.HeroUuid) h.PosID = from.PosID;
                else if (h.UUID == to.HeroUuid) h.PosID = to.PosID;
            }
            r.PosList = PosListOf(p);
            r.BagXiake = new MBagXiaKe { BagMaxXiake = p.BagMaxXiake, XiaKeList = p.Heroes.ToArray() };
        }

        private static int PavilionState(PlayerState p, PavilionGroup g)
        {
            if (p.PavilionTaken.Contains(g.Id)) return 2;
            return g.Heroes.All(h => p.Heroes.Any(x => x.IDXiake == h)) ? 1 : 0;
        }
    }
}
