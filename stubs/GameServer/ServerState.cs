// Stand-in for the game's servers: the in-memory state (accounts, roles, players, friends, chat) and the item catalogue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoGameRespon;

namespace GameServer
{
    /// <summary>An account of the account server (doReg, doQuickReg).</summary>
    public sealed class Account
    {
        public string Name;
        public string Password;
        public bool IsGuest;
        public string Device;
        public DateTime Created;
    }

    /// <summary>One entry of the server list doLogin hands out.</summary>
    public sealed class ServerEntry
    {
        public int Id;
        public string Name;
        public string Status;
    }

    /// <summary>A friend gift waiting to be collected (friends list type 3).</summary>
    public sealed class FriendGift
    {
        public string Uid;
        public long FromPlayerId;
        public DateTime Sent;
    }

    /// <summary>One slot of the team formation.</summary>
    public sealed class FormationSlot
    {
        public int PosID;
        public long HeroUuid;
    }

    /// <summary>A chat message kept by the server.</summary>
    public sealed class ChatMessage
    {
        public long Id;
        public int ServerId;
        public int Channel;
        public long SenderId;
        public long ReceiverId;
        public int GangId;
        public ChatInfo Info;
    }

    /// <summary>A blind-date (MarryType 1) or courtship (MarryType 2) entry of the matchmaker temple and who joined it.</summary>
    public sealed class MarryEntry
    {
        public long HostId;
        public int ServerId;
        public int MarryType;
        public int SexType;
        public string Declaration;
        public DateTime Ends;
        public readonly List<KeyValuePair<long, string>> Joins = new List<KeyValuePair<long, string>>();
    }

    /// <summary>A PVE stage the player has opened: difficulties passed, attempts left today, attempt refreshes bought today.</summary>
    public sealed class StageProgress
    {
        public int Diff;
        public int TimesLeft = ServerState.StageTimesPerDay;
        public int Buys;
    }

    /// <summary>An entry of the collection book: kind (1 hero, 2 equipment, 3 treasure), page and quality, as the db tables give them.</summary>
    public sealed class CollectEntry
    {
        public int Kind, Sub, Id, Quality;
    }

    /// <summary>A group of the hero pavilion (type 1, 2 or 3: its tabs): its heroes and the reward for gathering them.</summary>
    public sealed class PavilionGroup
    {
        public int Id, Type, RewardItem, RewardNums;
        public string Title, Info;
        public int[] Heroes;
    }

    /// <summary>One role on one server with its whole game state.</summary>
    /// <summary>A gang: its members with their title (1 leader, 2 vice leader, 3 member) and contribution, and the players asking to join.</summary>
    public sealed class Gang
    {
        public int Id;
        public int ServerId;
        public string Name;
        public int Level = 1;
        public readonly Dictionary<long, int> Titles = new Dictionary<long, int>();
        public readonly Dictionary<long, int> GongXian = new Dictionary<long, int>();
        public readonly List<long> Applicants = new List<long>();
        public readonly HashSet<int> SignedBuilds = new HashSet<int>();
        public int NumsFight, NumsWin, Score;
    }

    public sealed class PlayerState
    {
        public long PlayerId;
        public string AccountName;
        public int ServerId;
        public string Name;
        public int Sex;
        public int HeadId, FaceId, ClothId;
        public DateTime Created;

        // Currencies and counters (ProtoGameRespon.MPlayerInfo): Money is silver, Gold is the ingot/yuanbao.
        public int Money, Gold, GoldRecord, HunYu, ShengWang, RongYu, ExpXiaKe, VipLevel;
        public int Tili, TiliMax, Naili, NailiMax, NumsXiLian, GangID, LevelJingMai, LevelStar;
        public string GangName = string.Empty;

        public int BagMaxXiake = 50;
        public int BagMaxEquip = 100;
        public readonly List<MXiaKeInfo> Heroes = new List<MXiaKeInfo>();
        public readonly List<MEquipInfo> Equips = new List<MEquipInfo>();
        public readonly List<MBaoWuInfo> Treasures = new List<MBaoWuInfo>();
        public readonly List<FormationSlot> Formation = new List<FormationSlot>();
        public readonly SortedDictionary<int, int> Items = new SortedDictionary<int, int>();       // 7xx tools (and the 7xxxxxx ids the client names)
        public readonly SortedDictionary<int, int> Lipin = new SortedDictionary<int, int>();       // 8xx gift boxes
        public readonly SortedDictionary<int, int> HeroShards = new SortedDictionary<int, int>();  // 2xx
        public readonly SortedDictionary<int, int> EquipShards = new SortedDictionary<int, int>(); // 4xxxxxx
        public readonly List<int> Partners = new List<int>();

        public readonly HashSet<long> Friends = new HashSet<long>();
        public readonly HashSet<long> GiftSentToday = new HashSet<long>();
        public readonly List<FriendGift> GiftsReceived = new List<FriendGift>();
        public int GiftTakesLeft = ServerState.GiftTakesPerDay;
        public readonly Dictionary<int, int> ShopBoughtToday = new Dictionary<int, int>();
        public readonly SortedDictionary<int, StageProgress> Stages = new SortedDictionary<int, StageProgress>(); // by stage id
        public DateTime SweepCdUntil;
        public readonly Dictionary<int, int> VipBoughtToday = new Dictionary<int, int>();
        public readonly List<HunYuGood> HunYuGoods = new List<HunYuGood>();
        public int CornucopiaLevel;
        public int FindFreeLeft = 1, FindGoldLeft = 10;
        public readonly bool[] GuaActive = new bool[8];
        public int[] GuaOffered;
        public int SuanGuaLeft = 10, SuanGuaFreeLeft = 3, SuanGuaScore;
        public int ChiBZLeft = GameCommands.ChiBZPerDay;
        public int AdventureLeft = GameCommands.AdventurePerDay, AdventureBuysLeft = GameCommands.AdventureBuysPerDay;
        public int TowerLevel, TowerFightsLeft = GameCommands.TowerFightsPerDay, TowerRewardsLeft = GameCommands.TowerRewardsPerDay, TowerBuysLeft = GameCommands.TowerBuysPerDay;
        public int HunYuFreeRefresh = ServerState.HunYuFreePerDay, HunYuGoldRefresh = ServerState.HunYuGoldPerDay;
        public readonly Dictionary<string, string> PayOrders = new Dictionary<string, string>(); // order id -> status (never paid)
        public int RaceScore = ServerState.RaceStartScore, RaceTimesLeft = ServerState.RaceTimesPerDay, RaceBuysLeft = ServerState.RaceBuysPerDay;
        public bool InRace;
        public readonly HashSet<long> ComplaintsFrom = new HashSet<long>();
        public readonly HashSet<int> AchievementsTaken = new HashSet<int>();
        public readonly HashSet<int> PavilionTaken = new HashSet<int>(); // hero pavilion groups whose reward is claimed
        public readonly HashSet<string> CodesUsed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public DateTime Day = DateTime.Today;

        public bool Online;
        public long NextUuid = 1;

        // Marriage (MerryPlayerDetail, coupleInfoItem, coupleInfo): partner, couple level, married, the couple's fate and heart stones,
        // the love house's kisses today and ring level, the wedding date booked (0: none).
        public long XiaLvId;
        public int XiaLvLevel, Charm, Fate, LoveStones, LoveTimes, RingLevel = 1, WeddingDate;
        public bool IsMerry;
        // Bride snatching (1188): the couple (its id: the lower player id) and the side of it the player sets out to snatch; 0: none;
        // the cool-down after a lost snatch fight. Couple challenges (1147) left today.
        public long SnatchCouple, SnatchTarget;
        public DateTime SnatchCdUntil;
        public int RobTimesLeft = GameCommands.RobTimesPerDay;

        public MXiaKeInfo MainHero
        {
            get { return Heroes.FirstOrDefault(h => ProtoItem.XiaKeBaseInfo.IsMainPlayer(h.IDXiake)) ?? Heroes.FirstOrDefault(); }
        }

        public int Level
        {
            get { MXiaKeInfo h = MainHero; return h == null ? 1 : h.Level; }
        }

        public int Avatar
        {
            get { MXiaKeInfo h = MainHero; return h == null ? 0 : (h.IDAvartar > 0 ? h.IDAvartar : h.IDXiake); }
        }

        public int AtkNums
        {
            get { return Heroes.Where(h => h.PosID > 0).Sum(h => h.AtkNumsShow); }
        }

        /// <summary>
        /// Experience won (stages, the tower, adventures, scrolls): counted as hero experience and given to the main hero,
        /// who goes up a level each time its experience reaches ExpMax, the rest carried over (ServerState.ExpMaxOf).
        /// </summary>
        public void GainExp(int exp)
        {
            ExpXiaKe += exp;
            MXiaKeInfo h = MainHero;
            if (h == null) return;
            h.Exp += exp;
            while (h.Exp >= h.ExpMax && h.Level < ServerState.LevelMax)
            {
                h.Exp -= h.ExpMax;
                h.Level++;
                h.ExpMax = ServerState.ExpMaxOf(h.Level);
                h.AtkNumsShow += ServerState.PowerPerLevel;
            }
            if (h.Level >= ServerState.LevelMax) h.Exp = Math.Min(h.Exp, h.ExpMax);
        }

        public long NewUuid()
        {
            return PlayerId * 100000 + NextUuid++;
        }

        /// <summary>Starts a new day: daily gift and shop counters go back to full.</summary>
        public void RollDay(DateTime today)
        {
            if (Day == today) return;
            Day = today;
            GiftSentToday.Clear();
            GiftTakesLeft = ServerState.GiftTakesPerDay;
            ShopBoughtToday.Clear();
            foreach (StageProgress st in Stages.Values) { st.TimesLeft = ServerState.StageTimesPerDay; st.Buys = 0; }
            VipBoughtToday.Clear();
            FindFreeLeft = 1;
            FindGoldLeft = 10;
            SuanGuaLeft = 10;
            SuanGuaFreeLeft = 3;
            HunYuFreeRefresh = ServerState.HunYuFreePerDay;
            HunYuGoldRefresh = ServerState.HunYuGoldPerDay;
            RaceTimesLeft = ServerState.RaceTimesPerDay;
            RaceBuysLeft = ServerState.RaceBuysPerDay;
            LoveTimes = 0;
            ChiBZLeft = GameCommands.ChiBZPerDay;
            AdventureLeft = GameCommands.AdventurePerDay;
            AdventureBuysLeft = GameCommands.AdventureBuysPerDay;
            TowerFightsLeft = GameCommands.TowerFightsPerDay;
            TowerRewardsLeft = GameCommands.TowerRewardsPerDay;
            TowerBuysLeft = GameCommands.TowerBuysPerDay;
            RobTimesLeft = GameCommands.RobTimesPerDay;
        }

        public int SweepCdLeft
        {
            get { return Math.Max(0, (int)Math.Ceiling((SweepCdUntil - DateTime.UtcNow).TotalSeconds)); }
        }

        public int SnatchCdLeft
        {
            get { return Math.Max(0, (int)Math.Ceiling((SnatchCdUntil - DateTime.UtcNow).TotalSeconds)); }
        }
    }

    /// <summary>One good on the soul-jade shelf (1038): a bag item for soul jade, bought once.</summary>
    public sealed class HunYuGood
    {
        public int Index, GoodsID, IDItem, Nums, Price, Left;
    }

    /// <summary>An achievement (1125): the value it measures on a player, its goal and its reward (as in db/achieveinfo.db).</summary>
    public sealed class AchievementDef
    {
        public int TypeMainID, ID, Goal, RewardItem, RewardNums;
        public Func<PlayerState, int> Measure;
    }

    /// <summary>A place on a server's arena ladder: a player, or a guard (NPC) with a fixed power.</summary>
    public sealed class ArenaEntry
    {
        public long PlayerId;
        public string NpcName;
        public int NpcPower;
    }

    /// <summary>What a catalogue item does when used (1057).</summary>
    public enum ItemEffect { None, Tili, Naili, Money, ExpXiaKe, OpenBox, Charm }

    /// <summary>A server-side item definition: shop price, daily limit, use effect.</summary>
    public sealed class ItemDef
    {
        public int Id;
        public string Name;
        public int PriceGold;        // 0: not sold in the tool shop
        public int DailyLimit;
        public ItemEffect Effect;
        public int Amount;
        public KeyValuePair<int, int>[] Contents; // OpenBox: item id and count
    }

    /// <summary>The whole in-memory world. Every read and write happens under <see cref="Sync"/>.</summary>
    public sealed class ServerState
    {
        public const int GiftTakesPerDay = 10;
        public const int GiftTili = 2;
        public const int FriendsMax = 50;
        public const int ChatKeepPerServer = 500;
        public const int ChatListMax = 50;
        public static readonly TimeSpan MarryEntryLife = TimeSpan.FromHours(24);
        // The love house (1148/1149): kisses a day; by LoveType 1-3 their gold (as the kiss buttons' prices, coupleInfo.LoveKissGold),
        // fate, heart stones and silver for each side (as the confirmations MUILoveKisPanel shows); ring levels as db/xinwulevel.db's rows.
        public const int LoveTimesPerDay = 3, RingLevels = 10;
        public static readonly int[] KissGold = { 0, 20, 100 }, KissFate = { 50, 120, 300 }, KissStones = { 25, 50, 95 }, KissMoney = { 3000, 10500, 22000 };
        // Wedding dates (1164/1165): the next WeddingDates days, one couple each.
        public const int WeddingDates = 7;
        // PVE stages (db/level/lvlist-N holds the same stages and rewards): stage n of chapter c is (c-1)*StagesPerChapter+n.
        public const int Chapters = 2, StagesPerChapter = 3, StageDiffs = 3;
        public const int StageTimesPerDay = 5, StageTili = 6, StageRefreshPrice = 20, SweepCdSeconds = 300, SweepCdPrice = 10;
        public const int BagAddSlots = 5;
        public const int BagAddGold = 50;
        public const int HeroSellMoneyPerLevel = 1000;
        // Refining costs a time by TypeXiLian (0 normal, 1 advanced, 2 supreme), as db/lvup.db.
        public static readonly int[] XiLianStones = { 1, 2, 3, 4 }, XiLianMoney = { 1000, 2000, 4000, 8000 }, XiLianGold = { 0, 10, 20, 40 };
        // Equipment fragments and the piece they make, as db/equip-suipian.db; each piece takes EquipChipsNeeded (db/equip.db's MakeNumsNeed).
        public static readonly Dictionary<int, int> EquipChips = new Dictionary<int, int> { { 4000001, 301 } };
        public const int EquipChipsNeeded = 5;
        // A hero's souls, as db/xiake-suipian.db (soul 201 makes hero 101); each hero takes SoulsPerHero (db/xiake.db's MakeNumsNeed).
        public static int SoulOf(int idXiaKe) { return idXiaKe + 100; }
        public const int SoulsPerHero = 10;
        public const int HunYuFreePerDay = 3, HunYuGoldPerDay = 10;
        public static readonly int[] GangMemberMax = { 20, 25, 30, 35, 40 }; // by gang level, as db/gang.db
        // The meridians (db/jingmai.db): points 1..JingMaiPoints, point n costs n stars and JingMaiMoney * n silver.
        public const int JingMaiPoints = 8, JingMaiMoney = 1000, StartStars = 3;
        // Hero levels: up to LevelMax (db/lvup.db's LevelMaxPlayer); level n wants ExpMaxOf(n) experience for the next
        // (100 at level 1) and each level adds PowerPerLevel to the hero's attack power.
        public const int LevelMax = 100, PowerPerLevel = 10;
        public static int ExpMaxOf(int level) { return 80 + 20 * level; }

        public readonly object Sync = new object();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.Ordinal);
        public readonly List<ServerEntry> Servers = new List<ServerEntry>();
        public readonly Dictionary<long, PlayerState> Players = new Dictionary<long, PlayerState>();
        public readonly Dictionary<string, string> Registrations = new Dictionary<string, string>(); // registerId -> imei
        public readonly List<ChatMessage> Chat = new List<ChatMessage>();
        public readonly Dictionary<int, ItemDef> Catalogue = new Dictionary<int, ItemDef>();
        public readonly List<CollectEntry> Collection = new List<CollectEntry>();
        public readonly List<PavilionGroup> Pavilion = new List<PavilionGroup>();
        public readonly List<MarryEntry> Marry = new List<MarryEntry>();
        public readonly Dictionary<string, KeyValuePair<int, int>> GiftCodes = new Dictionary<string, KeyValuePair<int, int>>(StringComparer.OrdinalIgnoreCase); // code -> (item id, count); item 0 is gold
        public readonly List<AchievementDef> Achievements = new List<AchievementDef>
        {
            new AchievementDef { TypeMainID = 1, ID = 101, Goal = 2, RewardItem = 705, RewardNums = 2, Measure = p => p.Heroes.Count },
            new AchievementDef { TypeMainID = 1, ID = 102, Goal = 2, RewardItem = 706, RewardNums = 2, Measure = p => p.Friends.Count },
            new AchievementDef { TypeMainID = 2, ID = 201, Goal = 100, RewardItem = 707, RewardNums = 1, Measure = p => p.Gold },
            new AchievementDef { TypeMainID = 2, ID = 202, Goal = 10000, RewardItem = 708, RewardNums = 1, Measure = p => p.Money },
        };
        /// <summary>The folder of static files: players' photos (icon/&lt;id&gt;_&lt;version&gt;_&lt;size&gt;.jpg) and voice clips (sound/&lt;id&gt;_0.amr).</summary>
        public string WwwRoot = string.Empty;

        /// <summary>The newest photo version a player has among the static files; 0 for none.</summary>
        public int PhotoVersion(long playerId)
        {
            string dir = Path.Combine(WwwRoot, "icon");
            if (!Directory.Exists(dir)) return 0;
            return Directory.GetFiles(dir, playerId + "_*_0.jpg").Select(f => Path.GetFileNameWithoutExtension(f).Split('_')[1])
                .Select(v => int.TryParse(v, out int n) ? n : 0).DefaultIfEmpty(0).Max();
        }

        public bool HasVoice(long playerId)
        {
            return File.Exists(Path.Combine(WwwRoot, "sound", playerId + "_0.amr"));
        }

        public const int RaceStartScore = 1000, RaceTimesPerDay = 5, RaceBuysPerDay = 3, RaceBuyPrice = 20, RaceWin = 30, RaceLoss = 10;

        /// <summary>The race's fixed challengers (name, score, power), beside the players of the server.</summary>
        public static readonly (string Name, int Score, int Power)[] RaceNpcs = { ("Challenger 1", 1100, 250), ("Challenger 2", 1050, 150), ("Challenger 3", 950, 90) };

        public const int ArenaGuards = 5;
        public const int ArenaNaili = 2;
        private readonly Dictionary<int, List<ArenaEntry>> arenas = new Dictionary<int, List<ArenaEntry>>();

        /// <summary>The arena ladder of a server (index 0 is rank 1), guards first; a player joins at the bottom.</summary>
        public List<ArenaEntry> Arena(PlayerState p)
        {
            List<ArenaEntry> ladder;
            if (!arenas.TryGetValue(p.ServerId, out ladder))
            {
                ladder = Enumerable.Range(1, ArenaGuards).Select(i => new ArenaEntry { NpcName = "Guard " + i, NpcPower = 60 * (ArenaGuards + 1 - i) }).ToList();
                arenas[p.ServerId] = ladder;
            }
            if (!ladder.Any(e => e.PlayerId == p.PlayerId)) ladder.Add(new ArenaEntry { PlayerId = p.PlayerId });
            return ladder;
        }

        public readonly List<ProtoGameRespon.GameNoticeInfo> Notices = new List<ProtoGameRespon.GameNoticeInfo>();
        public readonly Random Rng = new Random();
        public readonly Dictionary<int, Gang> Gangs = new Dictionary<int, Gang>();

        private long nextPlayerId = 10001;
        private long nextChatId = 1;
        private long nextGiftId = 1;
        private int nextGuest = 1;

        public ServerState()
        {
            Servers.Add(new ServerEntry { Id = 1, Name = "Local 1", Status = "1" });
            Servers.Add(new ServerEntry { Id = 2, Name = "Local 2", Status = "1" });

            AddItem(705, "Energy pill", 20, 20, ItemEffect.Tili, 20);
            AddItem(706, "Stamina pill", 20, 20, ItemEffect.Naili, 10);
            AddItem(707, "Silver pouch", 10, 50, ItemEffect.Money, 5000);
            AddItem(708, "Experience scroll", 30, 20, ItemEffect.ExpXiaKe, 1000);
            AddItem(7000002, "Refining stone", 5, 99, ItemEffect.None, 0);
            AddItem(7000019, "Horn", 10, 99, ItemEffect.None, 0);
            AddItem(7000021, "Fashion chest", 0, 0, ItemEffect.None, 0); // opens the fashion panel (from level 32), not sold
            // The marriage items, as db/item-bag.db: flowers given to a player (charm), the letter (1199), the matchmaker's token.
            AddItem(7000031, "Single flower", 10, 99, ItemEffect.Charm, 1);
            AddItem(7000032, "Flower bouquet", 50, 99, ItemEffect.Charm, 10);
            AddItem(7000033, "Flower basket", 100, 99, ItemEffect.Charm, 50);
            AddItem(7000034, "Letter", 50, 99, ItemEffect.None, 0);
            AddItem(7000035, "Matchmaker's token", 100, 99, ItemEffect.None, 0);
            Catalogue[801] = new ItemDef
            {
                Id = 801, Name = "Novice gift box", PriceGold = 50, DailyLimit = 5, Effect = ItemEffect.OpenBox,
                Contents = new[] { new KeyValuePair<int, int>(705, 2), new KeyValuePair<int, int>(707, 1) }
            };
            // The collection book: db/xiake.db's heroes 101-120 (school 3, quality 4), db/equip.db's pieces
            // 301-320 (slot (id - 301) % 4 + 1, quality 4) and db/baowu.db's treasures 501-520 (type 2, quality 5).
            for (int i = 0; i < 20; i++)
            {
                Collection.Add(new CollectEntry { Kind = 1, Sub = 3, Id = 101 + i, Quality = 4 });
                Collection.Add(new CollectEntry { Kind = 2, Sub = i % 4 + 1, Id = 301 + i, Quality = 4 });
                Collection.Add(new CollectEntry { Kind = 3, Sub = 2, Id = 501 + i, Quality = 5 });
            }
            Pavilion.Add(new PavilionGroup { Id = 1, Type = 1, Title = "Sworn brothers", Info = "Gather heroes 101 and 102", Heroes = new[] { 101, 102 }, RewardItem = 707, RewardNums = 2 });
            Pavilion.Add(new PavilionGroup { Id = 2, Type = 1, Title = "Wanderers", Info = "Gather heroes 103 and 104", Heroes = new[] { 103, 104 }, RewardItem = 708, RewardNums = 1 });
            Pavilion.Add(new PavilionGroup { Id = 3, Type = 2, Title = "Hermits", Info = "Gather heroes 105 and 106", Heroes = new[] { 105, 106 }, RewardItem = 707, RewardNums = 1 });
            Pavilion.Add(new PavilionGroup { Id = 4, Type = 3, Title = "Outlaws", Info = "Gather heroes 107 and 108", Heroes = new[] { 107, 108 }, RewardItem = 707, RewardNums = 1 });
            GiftCodes["WELCOME"] = new KeyValuePair<int, int>(0, 100);
            GiftCodes["SILVER"] = new KeyValuePair<int, int>(707, 2);
            GiftCodes["FASHION"] = new KeyValuePair<int, int>(7000021, 1);
            Notices.Add(new ProtoGameRespon.GameNoticeInfo { Title = "Servers", Desc = "Local 1 and Local 2 are open&Both servers run on this machine." });
            Notices.Add(new ProtoGameRespon.GameNoticeInfo { Title = "Gift codes", Desc = "Codes: WELCOME, SILVER, FASHION&Each code works once for each role." });
        }

        private void AddItem(int id, string name, int price, int limit, ItemEffect effect, int amount)
        {
            Catalogue[id] = new ItemDef { Id = id, Name = name, PriceGold = price, DailyLimit = limit, Effect = effect, Amount = amount };
        }

        public string ItemName(int id)
        {
            ItemDef def;
            return Catalogue.TryGetValue(id, out def) ? def.Name : "item " + id;
        }

        public static bool IsLipin(int id)
        {
            return id / 100 == 8 || id / 1000000 == 8;
        }

        public ServerEntry FindServer(int id)
        {
            return Servers.FirstOrDefault(s => s.Id == id);
        }

        public Account FindAccount(string name)
        {
            Account a;
            return name != null && Accounts.TryGetValue(name, out a) ? a : null;
        }

        public IEnumerable<PlayerState> RolesOf(string accountName)
        {
            return Players.Values.Where(p => p.AccountName == accountName).OrderBy(p => p.ServerId);
        }

        public PlayerState RoleOn(string accountName, int serverId)
        {
            return Players.Values.FirstOrDefault(p => p.AccountName == accountName && p.ServerId == serverId);
        }

        public PlayerState FindPlayer(long id)
        {
            PlayerState p;
            return Players.TryGetValue(id, out p) ? p : null;
        }

        public PlayerState FindPlayerByName(int serverId, string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            return Players.Values.FirstOrDefault(p => p.ServerId == serverId && p.Name == name.Trim());
        }

        public bool IsNameTaken(string name)
        {
            return Players.Values.Any(p => string.Equals(p.Name, name, StringComparison.Ordinal));
        }

        public Account CreateAccount(string name, string password, bool guest, string device)
        {
            Account a = new Account { Name = name, Password = password, IsGuest = guest, Device = device, Created = DateTime.UtcNow };
            Accounts[name] = a;
            return a;
        }

        public string NextGuestName()
        {
            string name;
            do { name = "guest" + (nextGuest++).ToString("D4"); } while (Accounts.ContainsKey(name));
            return name;
        }

        public Gang FindGang(int id)
        {
            Gang g;
            return Gangs.TryGetValue(id, out g) ? g : null;
        }

        /// <summary>Puts a player into a gang with a title (and out of every join list).</summary>
        public void JoinGang(Gang g, PlayerState p, int title)
        {
            g.Titles[p.PlayerId] = title;
            if (!g.GongXian.ContainsKey(p.PlayerId)) g.GongXian[p.PlayerId] = 0;
            p.GangID = g.Id;
            p.GangName = g.Name;
            foreach (Gang other in Gangs.Values) other.Applicants.Remove(p.PlayerId);
        }

        public void LeaveGang(Gang g, PlayerState p)
        {
            g.Titles.Remove(p.PlayerId);
            g.GongXian.Remove(p.PlayerId);
            p.GangID = 0;
            p.GangName = string.Empty;
        }

        public string NewGiftUid()
        {
            return "g" + (nextGiftId++);
        }

        public long NewChatId()
        {
            return nextChatId++;
        }

        public void AddChat(ChatMessage m)
        {
            Chat.Add(m);
            int onServer = Chat.Count(c => c.ServerId == m.ServerId);
            if (onServer > ChatKeepPerServer)
            {
                Chat.Remove(Chat.First(c => c.ServerId == m.ServerId));
            }
        }

        private static readonly string[] NameHeads = { "Li", "Wang", "Zhang", "Liu", "Chen", "Yang", "Zhao", "Huang", "Zhou", "Wu", "Xu", "Sun", "Ma", "Zhu", "Hu", "Lin" };
        private static readonly string[] NameTailsMale = { "Feng", "Long", "Hao", "Jun", "Yun", "Tian", "Wei", "Lei", "Chen", "Xuan", "Ming", "Kai" };
        private static readonly string[] NameTailsFemale = { "Xue", "Lan", "Yue", "Ling", "Qing", "Mei", "Yan", "Xin", "Hua", "Ying", "Ning", "Rou" };

        /// <summary>A random role name (doGetName) that no role uses yet.</summary>
        public string RandomName(int sex)
        {
            string[] tails = sex == 1 ? NameTailsFemale : NameTailsMale;
            for (int i = 0; i < 200; i++)
            {
                string name = NameHeads[Rng.Next(NameHeads.Length)] + tails[Rng.Next(tails.Length)];
                if (i > 20) name += Rng.Next(10, 100);
                if (!IsNameTaken(name)) return name;
            }
            return "Hero" + nextPlayerId;
        }

        /// <summary>Creates a role with the starting state of a new player.</summary>
        public PlayerState CreateRole(Account account, int serverId, string name, int sex, int headId, int faceId, int clothId)
        {
            PlayerState p = new PlayerState
            {
                PlayerId = nextPlayerId++,
                AccountName = account.Name,
                ServerId = serverId,
                Name = name,
                Sex = sex,
                HeadId = headId,
                FaceId = faceId,
                ClothId = clothId,
                Created = DateTime.UtcNow,
                Money = 20000,
                Gold = 300,
                Tili = 60,
                TiliMax = 60,
                Naili = 20,
                NailiMax = 20,
                NumsXiLian = 10,
                HunYu = 100,
                LevelStar = StartStars,
                ShengWang = 100,
            };
            MXiaKeInfo main = new MXiaKeInfo
            {
                UUID = p.NewUuid(),
                IDXiake = sex == 1 ? ProtoItem.XiaKeBaseInfo.IDPlayer1 : ProtoItem.XiaKeBaseInfo.IDPlayer0,
                IDAvartar = sex == 1 ? 1001014 : 1001007,
                Level = 1, LevelBig = 0, Exp = 0, ExpMax = 100, AtkNumsShow = 120, PosID = 1,
                PropValueCurrent = new[] { 120, 60, 40, 600 },
            };
            MXiaKeInfo second = new MXiaKeInfo
            {
                UUID = p.NewUuid(), IDXiake = 101, Level = 1, ExpMax = 100, AtkNumsShow = 90, PosID = 2,
                PropValueCurrent = new[] { 90, 50, 30, 450 },
            };
            MXiaKeInfo spare = new MXiaKeInfo
            {
                UUID = p.NewUuid(), IDXiake = 102, Level = 1, ExpMax = 100, AtkNumsShow = 80, PosID = 0,
                PropValueCurrent = new[] { 80, 45, 35, 400 },
            };
            MXiaKeInfo spare2 = new MXiaKeInfo
            {
                UUID = p.NewUuid(), IDXiake = 103, Level = 2, ExpMax = 100, AtkNumsShow = 85, PosID = 0,
                PropValueCurrent = new[] { 85, 45, 35, 420 },
            };
            p.Heroes.Add(main);
            p.Heroes.Add(second);
            p.Heroes.Add(spare);
            p.Heroes.Add(spare2);
            p.Formation.Add(new FormationSlot { PosID = 1, HeroUuid = main.UUID });
            p.Formation.Add(new FormationSlot { PosID = 2, HeroUuid = second.UUID });
            for (int pos = 3; pos <= 6; pos++) p.Formation.Add(new FormationSlot { PosID = pos });

            p.Equips.Add(new MEquipInfo { UUID = p.NewUuid(), IDEquip = 301, Level = 1, LevelMax = 10, PosID = 1, MoneyBack = 500, PropValueXiLian = new int[1], PropValueBase = new[] { 30 } });
            p.Equips.Add(new MEquipInfo { UUID = p.NewUuid(), IDEquip = 302, Level = 1, LevelMax = 10, PosID = 1, MoneyBack = 500, PropValueXiLian = new int[1], PropValueBase = new[] { 20 } });
            p.Equips.Add(new MEquipInfo { UUID = p.NewUuid(), IDEquip = 303, Level = 1, LevelMax = 10, PosID = 0, MoneyBack = 500, PropValueXiLian = new int[1], PropValueBase = new[] { 25 } });
            p.Equips.Add(new MEquipInfo { UUID = p.NewUuid(), IDEquip = 304, Level = 1, LevelMax = 10, PosID = 0, MoneyBack = 300, PropValueXiLian = new int[1], PropValueBase = new[] { 15 } });
            p.Treasures.Add(new MBaoWuInfo { UUID = p.NewUuid(), IDBaowu = 501, PosID = 1 });
            p.Treasures.Add(new MBaoWuInfo { UUID = p.NewUuid(), IDBaowu = 502, PosID = 0 });

            p.Items[705] = 3;
            p.Items[707] = 1;
            p.Items[708] = 1;
            p.Items[7000012] = 1;
            p.Items[7000019] = 5;
            p.Lipin[801] = 1;
            p.HeroShards[201] = SoulsPerHero;
            p.HeroShards[202] = SoulsPerHero;
            p.HeroShards[203] = SoulsPerHero - 6;
            p.EquipShards[4000001] = 2 * EquipChipsNeeded + 2;
            Players[p.PlayerId] = p;
            return p;
        }

        /// <summary>A new piece of equipment, unworn, at level 1.</summary>
        public static MEquipInfo NewEquip(PlayerState p, int id)
        {
            return new MEquipInfo { UUID = p.NewUuid(), IDEquip = id, Level = 1, LevelMax = 10, MoneyBack = 500, PropValueXiLian = new int[1], PropValueBase = new[] { 30 } };
        }

        /// <summary>Adds count of an item id to the right bag (tools or gift boxes).</summary>
        public static void AddToBag(PlayerState p, int id, int count)
        {
            SortedDictionary<int, int> bag = IsLipin(id) ? p.Lipin : p.Items;
            int have;
            bag.TryGetValue(id, out have);
            bag[id] = have + count;
        }

        /// <summary>Removes count of an item id; false (and nothing removed) when there are fewer.</summary>
        public static bool TakeFromBag(PlayerState p, int id, int count)
        {
            SortedDictionary<int, int> bag = IsLipin(id) ? p.Lipin : p.Items;
            int have;
            if (!bag.TryGetValue(id, out have) || have < count) return false;
            if (have == count) bag.Remove(id); else bag[id] = have - count;
            return true;
        }

        public static int CountInBag(PlayerState p, int id)
        {
            int have;
            (IsLipin(id) ? p.Lipin : p.Items).TryGetValue(id, out have);
            return have;
        }
    }
}
