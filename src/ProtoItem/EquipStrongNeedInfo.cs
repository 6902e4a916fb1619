/*
 * Holds the MoneyNeed and MoneyBack int arrays of an equipment strengthen record.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class EquipStrongNeedInfo
    {
        [ProtoMember(1)]
        public int[] MoneyNeed;
        [ProtoMember(2)]
        public int[] MoneyBack;
    }
}
