/*
 * Protobuf message with a ring's name, its quality number and its PropAdd text.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    // One level of the couple's ring.
    [ProtoContract]
    public class XinWuLevelItem
    {
        [ProtoMember(1)]
        public string RingName;
        [ProtoMember(2)]
        public int RingQuality;
        [ProtoMember(3)]
        public string PropAdd;
    }
}
