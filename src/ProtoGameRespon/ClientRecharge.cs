/*
 * Recharge reply that holds the server's order data as one string in field 1.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ClientRecharge
	{
		[ProtoMember(1)]
		public string backJson;
	}
}
