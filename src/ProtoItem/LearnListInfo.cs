using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    /// <summary>
    /// One tutorial of db/learn.db: its steps, and the name and id UserConfig records it under
    /// once done (the name is also the tip's title).
    /// </summary>
    [ProtoContract]
    public class LearnListInfo
    {
        [ProtoMember(1)]
        public LearnInfo[] LearnList;
        [ProtoMember(2)]
        public int ID;
        [ProtoMember(3)]
        public string Name;

        // The step reached so far, kept on the client.
        public int learnIndexCurrent;
    }
}
