/*
 * Extends ItemBaseInfo with a price and a PropValue string. Clone returns a shallow
 * MemberwiseClone, so the copy shares the same PropValue string instance.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class ItemBagInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public int Price;
        [ProtoMember(2)]
        public string PropValue;

        public override ItemBaseInfo Clone()
        {
            return (ItemBagInfo)MemberwiseClone();
        }
    }
}
