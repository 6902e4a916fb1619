using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// Growth settings of the player (db/lvup.db, one message): level caps, bag sizes, the level
    /// each team position opens at, energy per stage and the refine prices.
    /// </summary>
    [ProtoContract]
    public class LvUpInfo
    {
        //玩家最高等级
        [ProtoMember(1)]
        public int LevelMaxPlayer;
        //每次副本消耗体力
        [ProtoMember(2)]
        public int TiliNeedPVE;
        //侠客突破最高阶
        [ProtoMember(3)]
        public int LevelBigMax;
        //每阶突破需要的侠客等级
        [ProtoMember(4)]
        public int[] LevelNeedBigLevelUpXiaKe;
        //每个阵位开放的玩家等级
        [ProtoMember(5)]
        public int[] LevelPosOpen;
        //装备背包最大扩充
        [ProtoMember(6)]
        public int BagMaxEquipNums;
        //侠客背包最大扩充
        [ProtoMember(7)]
        public int BagMaxXiakeNums;
        //洗炼价格（按锁定条数）
        [ProtoMember(8)]
        public int[] GoldNeedXLian;
        [ProtoMember(9)]
        public int[] StoneNeedXLian;
        [ProtoMember(10)]
        public int[] MoneyNeedXLian;
        //洗炼幸运值上限
        [ProtoMember(11)]
        public int EquipXiLianLuckyMax;
        [ProtoMember(12)]
        public string EquipXiLianLuckyDesc;

        /// <summary>
        /// How many team positions the player's current level has opened.
        /// </summary>
        public int NumsOpenPosList
        {
            get
            {
                int nums = 0;
                if (LevelPosOpen == null) return nums;
                int level = MDBFactory.PlayerLevel;
                foreach (int lv in LevelPosOpen)
                {
                    if (level >= lv) nums++;
                }
                return nums;
            }
        }
    }
}
