/*
 * Protobuf list of XiaLvLevelItem entries, also exposed as objects.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class XiaLvLevelList
    {
        [ProtoMember(1)]
        public XiaLvLevelItem[] XiaLvLevel;

        /// <summary>
        /// Copies the array into a new List&lt;object&gt; on every read, keeping its order; a null
        /// XiaLvLevel gives an empty list.
        /// </summary>
        public List<object> mXiaLvLevelList
        {
            get
            {
                List<object> list = new List<object>();
                if (XiaLvLevel == null) return list;
                foreach (XiaLvLevelItem item in XiaLvLevel)
                {
                    list.Add(item);
                }
                return list;
            }
        }
    }
}
