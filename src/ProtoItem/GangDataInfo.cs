using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// Gang settings (db/gang.db, one message): members allowed per gang level and the buildings
    /// gangs fight over.
    /// </summary>
    [ProtoContract]
    public class GangDataInfo
    {
        //每级帮派人数上限, 下标为帮派等级-1
        [ProtoMember(1)]
        public int[] MemberMax;
        [ProtoMember(2)]
        public GangBuildDataInfo[] BuildPVPList;

        /// <summary>
        /// Members a gang of this level may have; past the last level the last value holds.
        /// </summary>
        public int GetMemberMax(int level)
        {
            if (MemberMax == null || MemberMax.Length == 0)
            {
                return 0;
            }
            int index = Math.Max(0, Math.Min(level - 1, MemberMax.Length - 1));
            return MemberMax[index];
        }

        public GangBuildDataInfo GetBuidPVPInfo(int idBuild)
        {
            if (BuildPVPList == null)
            {
                return null;
            }
            foreach (GangBuildDataInfo info in BuildPVPList)
            {
                if (info.ID == idBuild)
                {
                    return info;
                }
            }
            return null;
        }
    }
}
