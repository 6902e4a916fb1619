/*
 * Protobuf wrapper holding an array of ReadMeInfo entries.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class ReadMeListInfo
    {
        [ProtoMember(1)]
        public ReadMeInfo[] ListInfo;
    }
}
