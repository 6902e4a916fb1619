using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class LearnListInfo
    {
        [ProtoMember(1)]
        public LearnInfo[] LearnList;

        // The step reached so far, kept on the client.
        public int learnIndexCurrent;
    }
}
