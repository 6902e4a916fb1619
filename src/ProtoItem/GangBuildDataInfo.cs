using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// One gang building of the gang settings table.
    /// </summary>
    [ProtoContract]
    public class GangBuildDataInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Name;
    }
}
