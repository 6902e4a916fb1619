/*
 * A player's head icon data: id, name, icon URL, hero id, level, VIP level and sex number.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HeadIconInfo
	{
		[ProtoMember(1)]
		public long PlayerID;
		[ProtoMember(2)]
		public string Name;
		[ProtoMember(3)]
		public string Url;
		[ProtoMember(4)]
		public int XiaKeID;
		[ProtoMember(5)]
		public int Level;
		[ProtoMember(6)]
		public int VipLevel;
		[ProtoMember(7)]
		public int Sex;

		/// <summary>
		/// Builds the text key by appending the number, so Sex 1 looks up "Sex1".
		/// </summary>
		public string SexStr => Txt.GetString("Sex" + Sex);
	}
}
