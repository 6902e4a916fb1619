using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class EquipXiLianInfo
    {
        [ProtoMember(1)]
        public int[] HPMax;
        [ProtoMember(2)]
        public int[] AttackMax;
        [ProtoMember(3)]
        public int[] DefWaiMax;
        [ProtoMember(4)]
        public int[] DefNeiMax;

        // Highest reforge value of property prop (PropIndex order) for equipment of level level.
        public int GetPropMaxInt(int level, int prop)
        {
            return EquipStrongInfo.PropAt(level, prop, HPMax, AttackMax, DefWaiMax, DefNeiMax);
        }
    }
}
