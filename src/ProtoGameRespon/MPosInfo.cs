/*
 * One team slot: position id, the hero's UUID and table id, and the UUIDs of the weapon, head,
 * body and item equipment. It also holds the base property values and the active
 * SkillPeiYuanActive ids.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MPosInfo
	{
		[ProtoMember(1)]
		public int PosID;
		[ProtoMember(2)]
		public long UUIDXiake;
		[ProtoMember(3)]
		public int IDXiake;
		[ProtoMember(4)]
		public long UUIDEquipWeapon;
		[ProtoMember(5)]
		public long UUIDEquipHead;
		[ProtoMember(6)]
		public long UUIDEquipBody;
		[ProtoMember(7)]
		public long UUIDEquipItem;
		[ProtoMember(8)]
		public int[] PropValueBase;
		[ProtoMember(9)]
		public int[] SkillPeiYuanActive;
	}
}
