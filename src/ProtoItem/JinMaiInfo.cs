/*
 * One JinMai point as a protobuf message: its stats, its costs, and the LevelBigID that
 * JinMaiListInfo.ListCurrent groups points by.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class JinMaiInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public string NameLevel;
        [ProtoMember(4)]
        public int LevelBigID;
        [ProtoMember(5)]
        public int HP;
        [ProtoMember(6)]
        public int Atk;
        [ProtoMember(7)]
        public int DefWai;
        [ProtoMember(8)]
        public int DefNei;
        [ProtoMember(9)]
        public int MoneyNeed;
        [ProtoMember(10)]
        public int StarNumsNeed;

        /// <summary>
        /// Short debug text with only ID, Name and LevelBigID, such as "ID:3,Name:x,LevelBigID:1";
        /// a null Name concatenates as empty text.
        /// </summary>
        public override string ToString()
        {
            return "ID:" + ID + ",Name:" + Name + ",LevelBigID:" + LevelBigID;
        }
    }
}
