/*
 * Holds per-level arrays of four equipment stats. PropInt hands them to PropAt, which
 * EquipXiLianInfo.GetPropMaxInt also uses. PropAt picks one array by prop index and reads one
 * clamped level from it.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class EquipStrongInfo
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

        // The value of property prop (PropIndex order) at strengthen level level (1-based, clamped
        // to the table).
        public int PropInt(int level, int prop)
        {
            return PropAt(level, prop, HP, Attack, DefWai, DefNei);
        }

        internal static int PropAt(int level, int prop, params int[][] values)
        {
            if (prop < 0 || prop >= values.Length) return 0;
            int[] list = values[prop];
            if (list == null || list.Length == 0) return 0;
            // Example: level 0 or 1 reads index 0, and level 3 reads index 2. Level 9 on a 5-entry
            // array reads index 4. A prop outside 0..3, or a null or empty array, returns 0 before
            // this line.
            int index = Math.Min(Math.Max(level - 1, 0), list.Length - 1);
            return list[index];
        }
    }
}
