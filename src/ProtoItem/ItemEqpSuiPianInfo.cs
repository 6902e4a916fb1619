/*
 * Extends ItemBaseInfo with a price and the EquipId it refers to.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class ItemEqpSuiPianInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public int Price;
        [ProtoMember(2)]
        public int EquipId;
    }
}
