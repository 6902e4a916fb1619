using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// One tutorial step: the object name of the panel it happens in, the names of the objects to
    /// click there (none: the panel's own report or the tip's confirmation ends it), the tip's
    /// text, and whether it starts from the main panel.
    /// </summary>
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
