using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	/// <summary>
	/// The entry entered (1141): the page (index, Num) of the players who joined it, with their
	/// declarations, and how many joined in all.
	/// </summary>
	[ProtoContract]
	public class EnterXiangQin
	{
		[ProtoMember(1)]
		public MarryListItem[] InfoList;
		[ProtoMember(2)]
		public int ListNum;
	}
}
