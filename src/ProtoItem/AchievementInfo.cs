/*
 * Defines one achievement as an id, a name, a description and its ItemGiftsInfo rewards.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoGameRespon;

namespace ProtoItem
{
    [ProtoContract]
    public class AchievementInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public string Desc;
        [ProtoMember(4)]
        public ItemGiftsInfo[] ItemGifts;
    }
}
