/*
 * Holds an arena list reply: own index, description, start timer and player rows. ToList copies
 * any array's elements in order into a new List<object>, and returns an empty list for null. The
 * other reply classes here reuse it for their list properties.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class PVPArenaList
	{
		[ProtoMember(1)]
		public int IndexMy;
		[ProtoMember(2)]
		public string Desc;
		[ProtoMember(3)]
		public int TimeToStart;
		[ProtoMember(4)]
		public string TimeTitle;
		[ProtoMember(5)]
		public PVPArenaPlayerInfo[] PlayerList;

		public List<object> ListPlayer => ToList(PlayerList);

		internal static List<object> ToList(Array items)
		{
			List<object> list = new List<object>();
			if (items == null) return list;
			foreach (object item in items)
			{
				list.Add(item);
			}
			return list;
		}
	}
}
