/*
 * Protobuf message keyed by ID, holding integer arrays for HP, Attack, DefWai, DefNei and
 * MoneyNeed, plus string ItemNeed entries.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class XiaKeBigStrongInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public int[] HP;
        [ProtoMember(3)]
        public int[] Attack;
        [ProtoMember(4)]
        public int[] DefWai;
        [ProtoMember(5)]
        public int[] DefNei;
        [ProtoMember(6)]
        public int[] MoneyNeed;
        [ProtoMember(7)]
        public string[] ItemNeed;
    }
}
