/*
 * An advance equipment entry with its level and flags. It is read through the item table.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MEquipAdvanceInfo
	{
		[ProtoMember(1)]
		public int IDEquip;
		[ProtoMember(2)]
		public int Level;
		[ProtoMember(3)]
		public bool IsActive;
		[ProtoMember(4)]
		public bool IsEquip;

		/// <summary>
		/// Null when the record is missing or is not an EquipAdvance, because the as cast yields
		/// null.
		/// </summary>
		public ProtoItem.EquipAdvance ItemInfo => MDBFactory.Instance.GetItemBase(IDEquip) as ProtoItem.EquipAdvance;

		public int IconID => IDEquip;
	}
}
