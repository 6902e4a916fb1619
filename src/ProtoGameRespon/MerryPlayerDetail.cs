/*
 * Carries a player's detail fields, including the XiaLv partner's id, level and icon. Its display
 * properties turn a null GangName or a null XiaLvIconInfo into an empty string. They also pick one
 * of two text keys from IsOnLine.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MerryPlayerDetail
	{
		[ProtoMember(1)]
		public HeadIconInfo IconInfo;
		[ProtoMember(2)]
		public int Atk;
		[ProtoMember(3)]
		public int charm;
		[ProtoMember(4)]
		public string GangName;
		[ProtoMember(5)]
		public bool IsOnLine;
		[ProtoMember(6)]
		public string soundUrl;
		[ProtoMember(7)]
		public long XiaLvID;
		[ProtoMember(8)]
		public int XiaLvLevel;
		[ProtoMember(9)]
		public bool IsMerry;
		[ProtoMember(10)]
		public HeadIconInfo XiaLvIconInfo;

		public string GangNameStr => GangName ?? string.Empty;

		public string IsOnLineStr => Txt.GetString(IsOnLine ? "ChineseAddKey151" : "ChineseAddKey152");

		public string XiaLvNameStr => XiaLvIconInfo == null ? string.Empty : XiaLvIconInfo.Name;
	}
}
