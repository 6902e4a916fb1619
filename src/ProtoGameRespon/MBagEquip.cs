/*
 * The player's equipment bag: its capacity, the owned equipment, and the fragments, which are
 * filled in on the client. Single lookups go through Find, which returns the first match or null.
 * Lists go through Select, which builds a new List<object> on every call. Both treat a null
 * EquipList as an empty bag, and equipment counts as worn when IsUseed is true, that is when PosID
 * is above zero.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MBagEquip
	{
		[ProtoMember(1)]
		public int BagMaxEquip;
		[ProtoMember(2)]
		public MEquipInfo[] EquipList;

		// The fragments arrive in their own reply field (ProtoRespon.SuiPianEquip); whoever applies
		// the reply puts them here for ListBagEquipSuiPian.
		public MEquipSuiPian[] ListSuiPian;

		public int BagNum()
		{
			return EquipList == null ? 0 : EquipList.Length;
		}

		public bool BagContainsEquip(int idEquip)
		{
			return Find(e => e.IDEquip == idEquip) != null;
		}

		public bool IsUseedEquip(int idEquip)
		{
			return Find(e => e.IDEquip == idEquip && e.IsUseed) != null;
		}

		public bool IsEquipAtPos(int idEquip, int posID)
		{
			// True only when a piece with that id is worn at exactly that position. A copy at
			// another position does not count.
			return Find(e => e.IDEquip == idEquip && e.PosID == posID) != null;
		}

		private MEquipInfo Find(Predicate<MEquipInfo> match)
		{
			return EquipList == null ? null : Array.Find(EquipList, match);
		}

		private List<object> Select(Predicate<MEquipInfo> match)
		{
			List<object> list = new List<object>();
			if (EquipList == null) return list;
			foreach (MEquipInfo e in EquipList)
			{
				if (match(e)) list.Add(e);
			}
			return list;
		}

		public List<object> ListBagEquip()
		{
			return Select(e => true);
		}

		public List<object> ListBagEquip_YZB()
		{
			return Select(e => e.IsUseed);
		}

		public List<object> ListBagEquip_WZB()
		{
			return Select(e => !e.IsUseed);
		}

		public List<object> ListSellEquip()
		{
			// Uses the same filter as ListBagEquip_WZB, so worn equipment is never listed for
			// sale.
			return Select(e => !e.IsUseed);
		}

		public List<object> ListBagEquipSuiPian()
		{
			List<object> list = new List<object>();
			// Returns a fresh list, empty while ListSuiPian is still null.
			if (ListSuiPian == null) return list;
			foreach (MEquipSuiPian item in ListSuiPian)
			{
				list.Add(item);
			}
			return list;
		}
	}
}
