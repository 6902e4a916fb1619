/*
 * Holds arrays of strengthen and JingLian property texts, JingLian money and item needs, and
 * ItemBack strings.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class BaowuStrongInfo
    {
        [ProtoMember(1)]
        public string[] PropDescStrong;
        [ProtoMember(2)]
        public string[] PropDesJingLian;
        [ProtoMember(3)]
        public int[] MoneyNeedJingLian;
        [ProtoMember(4)]
        public string[] ItemNeedJingLian;
        [ProtoMember(5)]
        public string[] ItemBack;
    }
}
