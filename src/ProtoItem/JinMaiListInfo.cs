using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class JinMaiListInfo
    {
        [ProtoMember(1)]
        public JinMaiInfo[] ListJinMai;

        // The points of the big level that entry level (an index into ListJinMai) belongs to.
        public List<JinMaiInfo> ListCurrent(int level)
        {
            List<JinMaiInfo> list = new List<JinMaiInfo>();
            if (ListJinMai == null || ListJinMai.Length == 0) return list;
            int levelBig = ListJinMai[Math.Min(Math.Max(level, 0), ListJinMai.Length - 1)].LevelBigID;
            foreach (JinMaiInfo info in ListJinMai)
            {
                if (info.LevelBigID == levelBig) list.Add(info);
            }
            return list;
        }
    }
}
