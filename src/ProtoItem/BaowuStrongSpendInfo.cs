/*
 * Holds a base level and the money and experience arrays needed for strengthening and given back
 * from it.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class BaowuStrongSpendInfo
    {
        [ProtoMember(1)]
        public int LevelBase;
        [ProtoMember(2)]
        public int[] MoneyNeed;
        [ProtoMember(3)]
        public int[] MoneyBack;
        [ProtoMember(4)]
        public int[] ExpNeed;
        [ProtoMember(5)]
        public int[] ExpBack;
    }
}
