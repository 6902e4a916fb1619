using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class CollectionList
	{
		[ProtoMember(1)]
		public int Quality;
		[ProtoMember(2)]
		public int[] IDList;
		[ProtoMember(3)]
		public int[] IDGetList;

		private List<ProtoItem.ItemBaseInfo> listObj;

		// The items of this quality, copies of their table records, with IsGet set for those in
		// IDGetList. Built once and then kept.
		public List<ProtoItem.ItemBaseInfo> ListObj
		{
			get
			{
				if (listObj == null)
				{
					listObj = new List<ProtoItem.ItemBaseInfo>();
					if (IDList != null)
					{
						foreach (int id in IDList)
						{
							ProtoItem.ItemBaseInfo item = MDBFactory.Instance.GetItemBase(id);
							if (item == null) continue;
							item = item.Clone();
							item.IsGet = IDGetList != null && Array.IndexOf(IDGetList, id) >= 0;
							listObj.Add(item);
						}
					}
				}
				return listObj;
			}
		}
	}
}
