/*
 * Protobuf message of one VIP level's gifts, flattened on demand into their ItemInfo objects.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoGameRespon;

namespace ProtoItem
{
    [ProtoContract]
    public class VIPGiftsDataInfo
    {
        [ProtoMember(1)]
        public int VipLevel;
        [ProtoMember(2)]
        public ItemGiftsInfo[] Gifts;

        /// <summary>
        /// Builds a new list on each read, in Gifts order; a null Gifts array gives an empty list.
        /// </summary>
        public List<object> ListObj
        {
            get
            {
                List<object> list = new List<object>();
                if (Gifts == null) return list;
                foreach (ItemGiftsInfo item in Gifts)
                {
                    list.Add(item.ItemInfo);
                }
                return list;
            }
        }
    }
}
