/*
 * Extends ItemBaseInfo with a BawuType number and flags for JingLian, strengthening, experience
 * return and destroying. It also adds two string-encoded fields and the StrongNeedID of its cost
 * record.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class BaoWuInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public int BawuType;
        [ProtoMember(2)]
        public bool IsJingLian;
        [ProtoMember(3)]
        public bool IsStrong;
        [ProtoMember(4)]
        public bool IsExpBack;
        [ProtoMember(5)]
        public bool IsDestory;
        [ProtoMember(6)]
        public string PropValueLock;
        [ProtoMember(7)]
        public string MakeItemNeed;
        [ProtoMember(8)]
        public int StrongNeedID;
    }
}
