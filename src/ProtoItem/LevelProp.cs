/*
 * Per-difficulty stage settings as a protobuf message: hero experience and money rewards, and the
 * enemy lineup.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoGameRespon;

namespace ProtoItem
{
    [ProtoContract]
    public class LevelProp
    {
        [ProtoMember(1)]
        public int LevelDiffic;
        [ProtoMember(2)]
        public int GiftExpXiaKe;
        [ProtoMember(3)]
        public int GiftMoney;
        [ProtoMember(4)]
        public LevelXiakeInfo[] EnemyList;
    }
}
