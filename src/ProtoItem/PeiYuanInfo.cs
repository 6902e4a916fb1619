/*
 * Protobuf contract adding TargetIDActive strings to ItemBaseInfo, plus a static parser that turns
 * an id string into integers.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class PeiYuanInfo : ItemBaseInfo
    {
        [ProtoMember(1)]
        public string[] TargetIDActive;

        // "10_11" (or "&"/","-separated) gives [10, 11]; parts that are not numbers are skipped.
        public static List<int> TargetIDActiveSplit(string ids)
        {
            List<int> list = new List<int>();
            if (string.IsNullOrEmpty(ids)) return list;
            // Empty parts from doubled separators, as in "10__11", fail TryParse and are dropped,
            // giving [10, 11].
            foreach (string part in ids.Split('_', '&', ','))
            {
                int id;
                if (int.TryParse(part, out id)) list.Add(id);
            }
            return list;
        }
    }
}
