using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// VIP settings (db/vip.db, one message): what each VIP level gives and the VIP level some
    /// functions need.
    /// </summary>
    [ProtoContract]
    public class VIPDataInfo
    {
        //每个VIP等级的特权, 下标为VIP等级
        [ProtoMember(1)]
        public VIPFunctionInfo[] VIPInfoList;
        //普通副本扫荡需要的VIP等级
        [ProtoMember(2)]
        public int PVENormalQuickFinishVIP;
        //奇遇一键领取需要的VIP等级
        [ProtoMember(3)]
        public int VipLevelOneKeyAdventure;
    }
}
