/*
 * Describes one couple entry: CoupleID, the members' head icons, fate value and stone count.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class coupleInfoItem
	{
		[ProtoMember(1)]
		public int CoupleID;
		[ProtoMember(2)]
		public HeadIconInfo[] HeadInfo;
		[ProtoMember(3)]
		public int FateValue;
		[ProtoMember(4)]
		public int LoveStoneNumber;
	}
}
