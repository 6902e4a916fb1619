/*
 * Protobuf message pairing an ID with a title and a description text.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class ReadMeInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Title;
        [ProtoMember(3)]
        public string Desc;
    }
}
