/*
 * Protobuf list of stages, with lookup by ID and access to the first entry.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class LevelList
    {
        [ProtoMember(1)]
        public LevelInfo[] ListLevel;

        public LevelInfo GetLevelInfo(int id)
        {
            // With duplicate ids, the first match in array order wins; no match gives null.
            return ListLevel == null ? null : System.Array.Find(ListLevel, l => l.ID == id);
        }

        public LevelInfo FirstLevelInfo => ListLevel == null || ListLevel.Length == 0 ? null : ListLevel[0];
    }
}
