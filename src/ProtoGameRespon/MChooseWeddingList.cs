/*
 * Wedding choice list. ChooseWeddingItemsObject converts the array through PVPArenaList.ToList on
 * each read.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MChooseWeddingList
	{
		[ProtoMember(1)]
		public MChooseWeddingItem[] ChooseWeddingItems;

		public List<object> ChooseWeddingItemsObject => PVPArenaList.ToList(ChooseWeddingItems);
	}
}
