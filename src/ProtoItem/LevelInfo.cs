/*
 * A stage as a protobuf message: its entry requirements, the hero shown, its background, its
 * opening and closing dialog lines, and LevelProp entries that each carry a difficulty.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoItem
{
    [ProtoContract]
    public class LevelInfo
    {
        [ProtoMember(1)]
        public int ID;
        [ProtoMember(2)]
        public string Name;
        [ProtoMember(3)]
        public string Desc;
        [ProtoMember(4)]
        public int LevelNeed;
        [ProtoMember(5)]
        public int NumsEnterLimit;
        [ProtoMember(6)]
        public int IDXiakeShow;
        [ProtoMember(7)]
        public string SpriteBGName;
        [ProtoMember(8)]
        public string[] DialogStart;
        [ProtoMember(9)]
        public string[] DialogEnd;
        [ProtoMember(10)]
        public LevelProp[] PropLevel;

        // Set on the client before a battle: the story-only first level, and the difficulty played.
        public bool IsFirst;
        /// <summary>
        /// Like IsFirst, this field has no ProtoMember attribute, so protobuf-net neither reads nor
        /// writes it.
        /// </summary>
        public int LevelDiffIndex;
    }
}
