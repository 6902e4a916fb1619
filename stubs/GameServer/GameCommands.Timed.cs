// Stand-in for the game's servers: the timed activities eat buns (1053, 1051 activity 4), adventure (1051 activity 10,
// 1037 kind 11) and the tower trial (1050, 1051 activity 2, 1037 kind 10).
using System;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        public const int ChiBZPerDay = 2, ChiBZTili = 30;
        public const int AdventurePerDay = 5, AdventureBuysPerDay = 3, AdventureBuyPrice = 20;
        public const int TowerFightsPerDay = 3, TowerRewardsPerDay = 1, TowerBuysPerDay = 2, TowerBuyPrice = 20;

        private static long SecondsToTomorrow()
        {
            return (long)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds;
        }

        /// <summary>1053: the eat-buns state; the buns are open all day, two meals a day.</summary>
        private void ChiBaoZi(PlayerState p, ProtoRespon r)
        {
            r.HDChiBaoZi = new HDChiBZInfo { Desc = "Eat buns: " + ChiBZPerDay + " meals a day, " + ChiBZTili + " energy each", TiliAddValue = ChiBZTili, TimesLeft = p.ChiBZLeft, TimeStartLeft = 0 };
        }

        /// <summary>1051 activity 4: eats one meal of buns for energy.</summary>
        private void ChiBaoZiEat(PlayerState p, ProtoRespon r)
        {
            if (p.ChiBZLeft <= 0) { Error(r, "No meals of buns left today"); return; }
            p.ChiBZLeft--;
            p.Tili += ChiBZTili;
            ChiBaoZi(p, r);
            r.PlayerInfo = PlayerInfoOf(p);
        }

        private HDadventureInfo AdventureOf(PlayerState p)
        {
            return new HDadventureInfo { TimesLeft = p.AdventureLeft, TotalTimes = AdventurePerDay, CanBuyTime = p.AdventureBuysLeft, NeedGoldNum = AdventureBuyPrice, RestTime = SecondsToTomorrow() };
        }

        /// <summary>1051 activity 10: "0" the state, "1" one adventure (silver and experience, doubled at times, or an item), "2" all left at once.</summary>
        private void Adventure(PlayerState p, string probValue, ProtoRespon r)
        {
            int times = probValue == "1" ? 1 : probValue == "2" ? p.AdventureLeft : 0;
            if (probValue != "0" && (times <= 0 || p.AdventureLeft <= 0)) { Error(r, "No adventures left today"); return; }
            HDadventureReward last = null;
            for (int i = 0; i < times; i++)
            {
                p.AdventureLeft--;
                last = new HDadventureReward { RewardType = state.Rng.Next(2), Multiple = state.Rng.Next(1, 3), TimesLeft = p.AdventureLeft, RestTime = SecondsToTomorrow(), XiaKeIDReward = 101 };
                if (last.RewardType == 0)
                {
                    last.MoneyReward = 500 * last.Multiple;
                    last.ExpReward = 100 * last.Multiple;
                    p.Money += last.MoneyReward;
                    GainExp(p, last.ExpReward, r);
                    last.DescReward = "A traveller shares his purse: silver +" + last.MoneyReward + ", hero experience +" + last.ExpReward;
                }
                else
                {
                    int[] f = FindPool[state.Rng.Next(FindPool.Length)];
                    ServerState.AddToBag(p, f[0], f[1]);
                    last.ItemReward = new ItemGiftsInfo { IDBaseItem = f[0], Nums = f[1], IsBagItem = true };
                    last.DescReward = "Found on the road: " + state.ItemName(f[0]) + " x" + f[1];
                }
                Notice(r, last.DescReward);
            }
            if (probValue == "1") r.HDadventureRewardRespon = last; else r.HDadventureRespon = AdventureOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
            r.BagItem = BagItemsOf(p);
        }

        /// <summary>1037 kind 11: buys one more adventure for gold.</summary>
        private void AdventureBuy(PlayerState p, ProtoRespon r)
        {
            if (p.AdventureBuysLeft <= 0) { Error(r, "No more adventures to buy today"); return; }
            if (p.Gold < AdventureBuyPrice) { Error(r, "Not enough gold: an adventure costs " + AdventureBuyPrice + ", you have " + p.Gold); return; }
            p.Gold -= AdventureBuyPrice;
            p.AdventureBuysLeft--;
            p.AdventureLeft++;
            r.HDadventureRespon = AdventureOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
        }

        private static int TowerPower(int floor)
        {
            return 100 + 60 * floor;
        }

        private static HuoDongTowerInfo TowerOf(PlayerState p)
        {
            return new HuoDongTowerInfo
            {
                IDBoss = 101 + p.TowerLevel % 3, BossDialog = "Floor " + (p.TowerLevel + 1) + ": attack power " + TowerPower(p.TowerLevel + 1) + " guards it",
                LevelCurrent = p.TowerLevel, ExpRewards = 100 * p.TowerLevel, MoneyRewards = 1000 * p.TowerLevel,
                TimesLeftChallenge = p.TowerFightsLeft, TimesLeftRewards = p.TowerRewardsLeft, BuyTimesLeft = p.TowerBuysLeft, PriceBuyTimes = TowerBuyPrice,
            };
        }

        /// <summary>1050: the tower trial's state.</summary>
        private void Tower(PlayerState p, ProtoRespon r)
        {
            r.HuoDongTower = TowerOf(p);
        }

        /// <summary>1051 activity 2: "1" fights the next floor (won when the team's attack power reaches the floor's),
        /// "2" takes the rewards of the floors climbed and starts again from the bottom.</summary>
        private void TowerStart(PlayerState p, string probValue, ProtoRespon r)
        {
            if (probValue == "2")
            {
                if (p.TowerLevel <= 0) { Error(r, "Climb a floor before taking the rewards"); return; }
                if (p.TowerRewardsLeft <= 0) { Error(r, "No reward takes left today"); return; }
                HuoDongTowerInfo before = TowerOf(p);
                p.Money += before.MoneyRewards;
                GainExp(p, before.ExpRewards, r);
                p.TowerRewardsLeft--;
                p.TowerLevel = 0;
                Notice(r, "Tower rewards: silver +" + before.MoneyRewards + ", hero experience +" + before.ExpRewards);
                r.PveResultInfo = new[] { new PveStageResult { IsWin = true } };
            }
            else
            {
                if (p.TowerFightsLeft <= 0) { Error(r, "No tower fights left today"); return; }
                bool win = p.AtkNums >= TowerPower(p.TowerLevel + 1);
                p.TowerFightsLeft--;
                if (win) p.TowerLevel++;
                Notice(r, win ? "Floor " + p.TowerLevel + " cleared" : "Defeated: the floor's attack power is " + TowerPower(p.TowerLevel + 1) + ", your team's " + p.AtkNums);
                r.PveResultInfo = new[] { new PveStageResult { IsWin = win } };
            }
            r.HuoDongTower = TowerOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
        }

        /// <summary>1037 kind 10: buys one more reward take of the tower for gold.</summary>
        private void TowerBuy(PlayerState p, ProtoRespon r)
        {
            if (p.TowerBuysLeft <= 0) { Error(r, "No more reward takes to buy today"); return; }
            if (p.Gold < TowerBuyPrice) { Error(r, "Not enough gold: a reward take costs " + TowerBuyPrice + ", you have " + p.Gold); return; }
            p.Gold -= TowerBuyPrice;
            p.TowerBuysLeft--;
            p.TowerRewardsLeft++;
            r.HuoDongTower = TowerOf(p);
            r.PlayerInfo = PlayerInfoOf(p);
        }
    }
}
