/*
 * Defines an equipment set: id, name, member equipment ids, and arrays of HP, attack, DefWai and
 * DefNei values.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class EquipFullInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public List<int> EquipList;
        [ProtoMember(4)]
        public int[] HP;
        [ProtoMember(5)]
        public int[] Attack;
        [ProtoMember(6)]
        public int[] DefWai;
        [ProtoMember(7)]
        public int[] DefNei;
    }
}
