/*
 * The ids of partner heroes. IsOnParner is false when the list is null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MParnerList
	{
		[ProtoMember(1)]
		public int[] ParnerIDList;

		public bool IsOnParner(int idXiake)
		{
			return ParnerIDList != null && Array.IndexOf(ParnerIDList, idXiake) >= 0;
		}
	}
}
