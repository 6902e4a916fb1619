/*
 * A hero in a level lineup: entry id, hero id, position id, and its property values.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class LevelXiakeInfo
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public int IDXiake;
		[ProtoMember(3)]
		public int PosID;
		[ProtoMember(4)]
		public int[] PropValue;
	}
}
