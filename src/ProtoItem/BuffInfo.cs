/*
 * Derives from ItemBaseInfo without adding any serialized fields of its own.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class BuffInfo : ItemBaseInfo
    {
    }
}
