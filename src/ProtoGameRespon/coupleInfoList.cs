using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class coupleInfoList
	{
		[ProtoMember(1)]
		public coupleInfoItem[] InfoList;
		[ProtoMember(2)]
		public int ListNum;
		[ProtoMember(3)]
		public int TimesLeft;

		private List<object> xlListObject;

		// Built once from InfoList and then kept, so rows the panel adds stay in it.
		public List<object> XLListObject
		{
			get
			{
				if (xlListObject == null)
				{
					xlListObject = PVPArenaList.ToList(InfoList);
				}
				return xlListObject;
			}
		}
	}
}
