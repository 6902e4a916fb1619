/*
 * Holds every achievement group. ListObj copies ListType into a new List<object> on each read.
 * GetInfo first finds the group whose TypeID matches and then the achievement with the id. It
 * returns null when either step finds nothing or the arrays are null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class AchievementMainList
    {
        [ProtoMember(1)]
        public AchievementList[] ListType;

        public List<object> ListObj
        {
            get
            {
                List<object> list = new List<object>();
                if (ListType == null) return list;
                foreach (AchievementList item in ListType)
                {
                    list.Add(item);
                }
                return list;
            }
        }

        public AchievementInfo GetInfo(int typeMainID, int id)
        {
            if (ListType == null) return null;
            AchievementList type = System.Array.Find(ListType, t => t.TypeID == typeMainID);
            if (type == null || type.ListInfo == null) return null;
            return System.Array.Find(type.ListInfo, a => a.ID == id);
        }
    }
}
