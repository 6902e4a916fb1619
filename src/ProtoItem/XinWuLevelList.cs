/*
 * Protobuf wrapper holding the XinWuLevelItem array, one entry per level.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class XinWuLevelList
    {
        [ProtoMember(1)]
        public XinWuLevelItem[] XinWuLevel;
    }
}
