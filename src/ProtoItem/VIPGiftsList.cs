using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// The gift of each VIP level (db/vipgifts.db, one message); ListData[n] belongs to VIP level n.
    /// </summary>
    [ProtoContract]
    public class VIPGiftsList
    {
        [ProtoMember(1)]
        public VIPGiftsDataInfo[] ListData;

        /// <summary>
        /// The gift of a VIP level, or null past the last level.
        /// </summary>
        public VIPGiftsDataInfo GetListData(int vipLevel)
        {
            if (ListData == null || vipLevel < 0 || vipLevel >= ListData.Length)
            {
                return null;
            }
            return ListData[vipLevel];
        }
    }
}
