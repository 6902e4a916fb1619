/*
 * Protobuf contract adding one integer field, XiaKeId, to ItemBaseInfo.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class ItemXiaLingInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public int XiaKeId;
    }
}
