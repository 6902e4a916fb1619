/*
 * Carries an array of MarryListItem entries along with a ListNum count.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MarryInfoList
	{
		[ProtoMember(1)]
		public MarryListItem[] InfoList;
		[ProtoMember(2)]
		public int ListNum;
	}
}
