/*
 * One XiaLv level as a protobuf message: its number, name, FateValue and AttributeAdd text.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class XiaLvLevelItem
    {
        [ProtoMember(1)]
        public int Level;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public int FateValue;
        [ProtoMember(4)]
        public string AttributeAdd;
    }
}
