using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBagItemTools
	{
		[ProtoMember(1)]
		public MItemToolsInfo[] ItemList;

		private List<object> listItemBag;

		// Built once from ItemList and then kept, so callers may sort it or remove from it.
		public List<object> ListItemBag
		{
			get
			{
				if (listItemBag == null)
				{
					listItemBag = new List<object>();
					if (ItemList != null)
					{
						foreach (MItemToolsInfo item in ItemList)
						{
							listItemBag.Add(item);
						}
					}
				}
				return listItemBag;
			}
		}
	}
}
