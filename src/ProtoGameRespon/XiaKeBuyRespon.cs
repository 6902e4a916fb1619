/*
 * Carries the array of Xiake ids returned in this reply.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class XiaKeBuyRespon
	{
		[ProtoMember(1)]
		public int[] IDXiakeList;
	}
}
