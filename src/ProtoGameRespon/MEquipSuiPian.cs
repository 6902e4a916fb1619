/*
 * An equipment fragment stack: fragment id and count, linked to its table records.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MEquipSuiPian
	{
		[ProtoMember(1)]
		public int SuiPianID;
		[ProtoMember(2)]
		public int Nums;

		public ProtoItem.ItemEqpSuiPianInfo ItemInfo => MDBFactory.Instance.GetItemBase(SuiPianID) as ProtoItem.ItemEqpSuiPianInfo;

		public ProtoItem.EquipInfo EquipInfo
		{
			get
			{
				ProtoItem.ItemEqpSuiPianInfo info = ItemInfo;
				// Null if the fragment record is missing or is not an ItemEqpSuiPianInfo.
				// Otherwise this is the equipment that its EquipId names.
				return info == null ? null : MDBFactory.Instance.GetEquipInfo(info.EquipId);
			}
		}
	}
}
