/*
 * Collection reply that holds a list of CollectionList groups, each with its own Quality.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class CollectInfo
	{
		[ProtoMember(1)]
		public CollectionList[] ListCollection;
	}
}
