/*
 * Pairs a SuiPianID with its count Nums in one serialized message.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MXiaLingInfo
	{
		[ProtoMember(1)]
		public int SuiPianID;
		[ProtoMember(2)]
		public int Nums;
	}
}
