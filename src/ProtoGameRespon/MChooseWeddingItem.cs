/*
 * One wedding choice entry with an id and its integer State.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MChooseWeddingItem
	{
		[ProtoMember(1)]
		public int ID;
		[ProtoMember(2)]
		public int State;
	}
}
