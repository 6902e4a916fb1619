using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class LearnInfo
    {
        [ProtoMember(1)]
        public string PanelName;
        [ProtoMember(2)]
        public string[] ClickName;
        [ProtoMember(3)]
        public string Desc;
        [ProtoMember(4)]
        public bool IsNeedMainPanel;
    }
}
