/*
 * Groups achievements under one TypeID and a display name.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class AchievementList
    {
        [ProtoMember(1)]
        public int TypeID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public AchievementInfo[] ListInfo;
    }
}
