using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MEquipInfo
	{
		[ProtoMember(1)]
		public long UUID;
		[ProtoMember(2)]
		public int IDEquip;
		[ProtoMember(3)]
		public int Level;
		[ProtoMember(4)]
		public int LevelMax;
		[ProtoMember(5)]
		public int PosID;
		[ProtoMember(6)]
		public int LuckyValue;
		[ProtoMember(7)]
		public int MoneyBack;
		[ProtoMember(8)]
		public int[] PropValueBase;
		[ProtoMember(9)]
		public int[] PropValueXiLian;

		public ProtoItem.EquipInfo ItemInfo => MDBFactory.Instance.GetEquipInfo(IDEquip);

		public bool IsUseed => PosID > 0;

		public string PosName => "TeamPos" + PosID;

		// The pieces of this equipment's set; IsUse marks a piece worn at the same position,
		// IsEquip a piece held in the bag.
		public List<ProtoItem.EquipInfo> EquipFullListUsed
		{
			get
			{
				List<ProtoItem.EquipInfo> list = new List<ProtoItem.EquipInfo>();
				ProtoItem.EquipInfo info = ItemInfo;
				if (info == null) return list;
				foreach (ProtoItem.EquipInfo piece in info.FullList)
				{
					piece.IsEquip = MDBFactory.Instance.BagEquip.BagContainsEquip(piece.ID);
					piece.IsUse = PosID > 0 && MDBFactory.Instance.BagEquip.IsEquipAtPos(piece.ID, PosID);
					list.Add(piece);
				}
				return list;
			}
		}

		public bool IsFullUse
		{
			get
			{
				List<ProtoItem.EquipInfo> list = EquipFullListUsed;
				if (list.Count == 0) return false;
				foreach (ProtoItem.EquipInfo piece in list)
				{
					if (!piece.IsUse) return false;
				}
				return true;
			}
		}

		// What a request needs to name this equipment: its UUID and table id.
		public MEquipInfo SendObj => new MEquipInfo { UUID = UUID, IDEquip = IDEquip };
	}
}
